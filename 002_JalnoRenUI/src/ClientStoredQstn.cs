/*
 * Declares a class with no state or behaviour beyond a parameterless constructor.
 */
using System.Windows.Controls;
using System.Windows;


namespace JalnoRen.UI
{
	public class ClientStoredQstn
	{
		public ClientStoredQstn()
		{
		}
	}
}
