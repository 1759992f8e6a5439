/*
 * Shows one question's answer input as a WPF panel and keeps it in step with the string-valued
 * UserAnswer dependency property. Setting QstnType, NumOfChoices or NumOfBlanks calls Init, which
 * rebuilds the controls in controlList, fills them from the stored answer through the GetAns
 * methods, and lays them out through Show. User edits run the other way: control events call
 * SetAns, which turns the controls back into a string in _userAnswer and writes it to the
 * dependency property. The LastSender marker, set to "Me" just before that write, tells the change
 * callback not to reload the controls the answer was just read from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JalnoRen.Db;
using JalnoRen.UI.Client;
using lrb;

namespace JalnoRen.UI.View {
	public class DoQstnPanel : StackPanel {
		#region UserAnswerProperty

		/// <summary>
		/// Static initializers run in textual order, so the callback is assigned before
		/// userAnswerMetadata is built from it; the same pattern holds for the other three
		/// properties.
		/// </summary>
		private static PropertyChangedCallback userAnswerChangedCallback = UserAnswerChanged;
		private static PropertyMetadata userAnswerMetadata = new PropertyMetadata(userAnswerChangedCallback);

		public static readonly DependencyProperty UserAnswerProperty =
		   DependencyProperty.Register("UserAnswer", typeof(string),
		   typeof(DoQstnPanel), userAnswerMetadata);

		/// <summary>
		/// _userAnswer is the working copy that every Get and Set method reads and writes; the
		/// dependency property is updated from it only in the setter and in SetAns.
		/// </summary>
		string _userAnswer;
		/// <summary>
		/// The getter returns the field, not GetValue, so a value that arrives through a binding
		/// shows up here only after UserAnswerChanged copies it in.
		/// </summary>
		public string UserAnswer {
			get { return _userAnswer; }
			set {
				_userAnswer = value;
				SetValue(UserAnswerProperty, value);
			}
		}

		/// <summary>
		/// A change from outside copies the new string and refreshes the controls; a change written
		/// by SetAns arrives with LastSender "Me" and is skipped. The marker is cleared in both
		/// cases.
		/// </summary>
		private static void UserAnswerChanged(
			 DependencyObject obj,
			 DependencyPropertyChangedEventArgs args) {
			var c = obj as DoQstnPanel;

			if (c.LastSender != "Me") {
				c._userAnswer = (string)args.NewValue;
				// Setting the controls here raises their Checked or TextChanged events, which call
				// SetAns; that nested write carries the "Me" marker, so it does not reload the
				// controls again.
				c.GetAns();
				c.Show();
			}
			c.LastSender = "";
		}

		string _lastSender;
		public string LastSender {
			get {
				return _lastSender;
			}
			set {
				_lastSender = value;
			}
		}

		#endregion


		#region QstnTypeProperty

		private static PropertyChangedCallback qstnTypeChangedCallback = QstnTypeChanged;
		private static PropertyMetadata qstnTypeMetadata = new PropertyMetadata(qstnTypeChangedCallback);

		public static readonly DependencyProperty QstnTypeProperty =
			 DependencyProperty.Register("QstnType", typeof(QstnTypes),
			 typeof(DoQstnPanel), qstnTypeMetadata);

		/// <summary>
		/// QstnType picks the branch that every switch in this class takes.
		/// </summary>
		public QstnTypes QstnType {
			get { return (QstnTypes)GetValue(QstnTypeProperty); }
			set {
				SetValue(QstnTypeProperty, value);
			}
		}

		/// <summary>
		/// Any change rebuilds everything, because the kind of control depends on the type.
		/// </summary>
		private static void QstnTypeChanged(
			 DependencyObject obj,
			 DependencyPropertyChangedEventArgs args) {
			(obj as DoQstnPanel).Init();
			return;
		}

		#endregion


		#region NumOfChoices

		private static PropertyChangedCallback numOfChoicesChangedCallback = NumOfChoicesChanged;
		private static PropertyMetadata numOfChoicesMetadata = new PropertyMetadata(numOfChoicesChangedCallback);

		public static readonly DependencyProperty NumOfChoicesProperty =
			 DependencyProperty.Register("NumOfChoices", typeof(int),
			 typeof(DoQstnPanel), numOfChoicesMetadata);

		public int NumOfChoices {
			get { return (int)GetValue(NumOfChoicesProperty); }
			set {
				SetValue(NumOfChoicesProperty, value);
			}
		}

		/// <summary>
		/// A new count rebuilds the choice controls with the new number of letters.
		/// </summary>
		private static void NumOfChoicesChanged(
			 DependencyObject obj,
			 DependencyPropertyChangedEventArgs args) {
			(obj as DoQstnPanel).Init();
			return;
		}

		/// <summary>
		/// Holds the answer controls in answer order: index 0 is choice A or the first blank, index
		/// 1 is choice B, and so on. GetAns and SetAns map letters to positions through it.
		/// </summary>
		List<Control> controlList = new List<Control>();
		#endregion

		#region NumOfBlanks

		private static PropertyChangedCallback numOfBlanksChangedCallback = NumOfBlanksChanged;
		private static PropertyMetadata numOfBlanksMetadata = new PropertyMetadata(numOfBlanksChangedCallback);

		public static readonly DependencyProperty NumOfBlanksProperty =
			 DependencyProperty.Register("NumOfBlanks", typeof(int),
			 typeof(DoQstnPanel), numOfBlanksMetadata);

		public int NumOfBlanks {
			get { return (int)GetValue(NumOfBlanksProperty); }
			set {
				SetValue(NumOfBlanksProperty, value);
			}
		}

		/// <summary>
		/// A new count rebuilds the blanks, and any old text is then refilled from _userAnswer.
		/// </summary>
		private static void NumOfBlanksChanged(
			 DependencyObject obj,
			 DependencyPropertyChangedEventArgs args) {
			(obj as DoQstnPanel).Init();
			return;
		}

		#endregion


		/// <summary>
		/// The order matters: GetAns writes into the controls that PrepareControls has just
		/// created, and Show then places them as children. Each call makes new controls, and the
		/// old ones are removed from the panel.
		/// </summary>
		public void Init() {
			PrepareControls();
			GetAns();
			Show();
		}

		public DoQstnPanel() {

		}

		/// <summary>
		/// A type outside the five cases leaves the controls untouched.
		/// </summary>
		private void GetAns() {
			switch (QstnType) {
				case JalnoRen.Db.QstnTypes.SingleChoices:
					GetSingleChoicesAns();
					break;

				case JalnoRen.Db.QstnTypes.ShortAnswer:
					GetShortAnswerAns();
					break;

				case JalnoRen.Db.QstnTypes.MultipleChoices:
					GetMultipleChoicesAns();
					break;

				case JalnoRen.Db.QstnTypes.Judgements:
					GetJudgementsAns();
					break;

				case JalnoRen.Db.QstnTypes.Completion:
					GetCompletionAns();
					break;

			}
		}

		/// <summary>
		/// With no answer, every blank is emptied. Otherwise the answer is split on
		/// Constants.BlankMask and the parts fill the boxes in order; two parts over three boxes
		/// leave the third box as it was.
		/// </summary>
		private void GetCompletionAns() {
			if (_userAnswer == null) {
				foreach (var ctrl in controlList) {
					var textBox = ((TextBox)ctrl);
					textBox.Text = "";
				}
			}
			else {
				var userAnswer = _userAnswer.Split(new string[] { Constants.BlankMask }, System.StringSplitOptions.None);

				for (int i = 0; i < userAnswer.Length && i < controlList.Count; i++) {
					var textBox = ((TextBox)controlList[i]);
					textBox.Text = userAnswer[i];
				}
			}
		}

		/// <summary>
		/// A trimmed "t" or "T" checks the first button (T), any other non-empty text checks the
		/// second (F), and null or blank text unchecks both.
		/// </summary>
		private void GetJudgementsAns() {
			string lAns = "";
			if (_userAnswer != null)
				lAns = _userAnswer.Trim();
			if (!string.IsNullOrEmpty(lAns)) {
				if (lAns.ToLower() == "t")
					((RadioButton)controlList[0]).IsChecked = true;
				else
					((RadioButton)controlList[1]).IsChecked = true;
			}
			else {
				((RadioButton)controlList[0]).IsChecked = false;
				((RadioButton)controlList[1]).IsChecked = false;
			}
		}

		private void GetMultipleChoicesAns() {
			if (_userAnswer == null) {
				foreach (var ctrl in controlList) {
					var chk = ((CheckBox)ctrl);
					chk.IsChecked = false;
				}
			}
			else {
				// Letters map by their distance from 'a' after lowering, so "AC" checks boxes 0
				// and 2.
				string lAns = _userAnswer.Trim().ToLower();
				// Checks from the previous answer are cleared first, so only the new letters stay.
				foreach (var ctrl in controlList) {
					((CheckBox)ctrl).IsChecked = false;
				}
				if (!string.IsNullOrEmpty(lAns)) {
					foreach (var ch in lAns) {
						var index = ch - 'a';
						var chk = ((CheckBox)controlList[index]);
						chk.IsChecked = true;
					}
				}
			}
		}

		private void GetShortAnswerAns() {
			var ans = _userAnswer;
			var textBox = ((TextBox)controlList[0]);
			textBox.Text = ans;
		}

		/// <summary>
		/// Only the first letter counts: " b" becomes "b" and checks index 1. A null answer clears
		/// every button, while an empty one leaves them as they are.
		/// </summary>
		private void GetSingleChoicesAns() {
			if (_userAnswer == null) {
				foreach (var ctrl in controlList) {
					var rb = ((RadioButton)ctrl);
					rb.IsChecked = false;
				}
			}
			else {
				string lAns = _userAnswer.ToLower().Trim();
				if (!string.IsNullOrEmpty(lAns)) {
					var index = lAns.ToLower().Trim()[0] - 'a';

					var rb = ((RadioButton)controlList[index]);
					rb.IsChecked = true;
				}
			}

		}

		private void Show() {
			switch (QstnType) {
				case JalnoRen.Db.QstnTypes.SingleChoices:
					ShowSingleChoices();
					break;

				case JalnoRen.Db.QstnTypes.ShortAnswer:
					ShowShortAnswer();
					break;

				case JalnoRen.Db.QstnTypes.MultipleChoices:
					ShowMultipleChoices();
					break;

				case JalnoRen.Db.QstnTypes.Judgements:
					ShowJudgements();
					break;

				case JalnoRen.Db.QstnTypes.Completion:
					ShowCompletion();
					break;

			}
		}

		/// <summary>
		/// Each blank gets a numbered label in front, giving 1. [box] 2. [box]. The margins put the
		/// gap before the label and after the box, so each label sits against its own box.
		/// </summary>
		private void ShowCompletion() {
			this.Children.Clear();
			this.Orientation = Orientation.Horizontal;
			var blankNum = 1;
			foreach (Control ctrl in controlList) {

				var txtBlk = new TextBlock();
				txtBlk.Margin = new System.Windows.Thickness(10, 10, 0, 10);
				txtBlk.Text = blankNum.ToString() + ".";
				ctrl.Margin = new System.Windows.Thickness(0, 10, 10, 10);
				blankNum++;
				this.Children.Add(txtBlk);
				this.Children.Add(ctrl);
			}
		}

		private void ShowJudgements() {
			_show();
		}

		private void ShowShortAnswer() {
			_show();
		}

		private void ShowMultipleChoices() {
			_show();
		}

		private void ShowSingleChoices() {
			_show();
		}

		/// <summary>
		/// Shared by the four non-completion types: the controls are placed side by side with no
		/// labels.
		/// </summary>
		private void _show() {
			this.Children.Clear();
			this.Orientation = Orientation.Horizontal;
			foreach (var ctrl in controlList) {
				this.Children.Add(ctrl);
			}
		}

		/// <summary>
		/// Each Add method clears controlList first, so controls from an earlier type or count are
		/// never kept.
		/// </summary>
		private void PrepareControls() {
			switch (QstnType) {
				case JalnoRen.Db.QstnTypes.SingleChoices:
					AddSingleChoices();
					break;

				case JalnoRen.Db.QstnTypes.ShortAnswer:
					AddShortAnswer();
					break;

				case JalnoRen.Db.QstnTypes.MultipleChoices:
					AddMultipleChoices();
					break;

				case JalnoRen.Db.QstnTypes.Judgements:
					AddJudgements();
					break;

				case JalnoRen.Db.QstnTypes.Completion:
					AddCompletion();
					break;

			}
		}

		/// <summary>
		/// NumOfBlanks sets the box count; zero or less gives no boxes.
		/// </summary>
		private void AddCompletion() {
			controlList.Clear();
			for (int i = 0; i < NumOfBlanks; i++) {
				TextBox txb = new TextBox();
				txb.Margin = new Thickness(10);
				txb.MinWidth = 100;
				txb.MinHeight = 30;
				txb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
				txb.TextChanged += r_TextChanged;
				controlList.Add(txb);
			}
		}

		/// <summary>
		/// Every keystroke in any blank rebuilds the whole joined answer.
		/// </summary>
		void r_TextChanged(object sender, TextChangedEventArgs e) {
			SetAns();
		}



		/// <summary>
		/// A fresh Guid as the GroupName puts this pair in a group of its own, so radio buttons in
		/// other panels do not uncheck them. "T" is index 0 and "F" is index 1, which
		/// GetJudgementsAns and SetJudgementsAns rely on.
		/// </summary>
		private void AddJudgements() {
			controlList.Clear();
			var g = Guid.NewGuid().ToString();

			var rb1 = new radiobutton();
			rb1.GroupName = g;
			rb1.Content = "T";
			var rb2 = new radiobutton();
			rb2.GroupName = g;
			rb2.Content = "F";

			rb1.Margin = new Thickness(10);
			rb2.Margin = new Thickness(10);
			controlList.Add(rb1);
			controlList.Add(rb2);
			rb1.Checked += r1_Checked;
			rb2.Checked += r2_Checked;
		}

		void r2_Checked(object sender, RoutedEventArgs e) {
			SetAns();
		}

		void r1_Checked(object sender, RoutedEventArgs e) {
			SetAns();
		}

		/// <summary>
		/// Both Checked and Unchecked go to SetAns, because clearing a box must also change the
		/// answer.
		/// </summary>
		private void AddMultipleChoices() {
			controlList.Clear();
			for (var ich = 0; ich < NumOfChoices; ich++) {
				checkbox chk = new checkbox();
				chk.Content = ((char)('A' + ich)).ToString();
				chk.Margin = new Thickness(10);
				controlList.Add(chk);
				chk.Checked += c_Checked;
				chk.Unchecked += c_Checked;
			}

		}

		void c_Checked(object sender, RoutedEventArgs e) {
			SetAns();
		}

		/// <summary>
		/// Labels run from 'A' upward, so NumOfChoices 4 gives A to D. Only Checked is handled,
		/// since checking one button in the group unchecks the others.
		/// </summary>
		private void AddSingleChoices() {
			var g = Guid.NewGuid().ToString();
			controlList.Clear();
			for (var ich = 0; ich < NumOfChoices; ich++) {
				radiobutton rd = new radiobutton();
				rd.GroupName = g;
				rd.Content = ((char)('A' + ich)).ToString();
				rd.Margin = new Thickness(10);
				controlList.Add(rd);
				rd.Checked += r_Checked;
			}
		}

		void r_Checked(object sender, RoutedEventArgs e) {
			SetAns();
		}

		/// <summary>
		/// A single multi-line box, with wrapping and Enter accepted.
		/// </summary>
		private void AddShortAnswer() {
			controlList.Clear();
			var txb = new TextBox();
			txb.MinHeight = 100;
			txb.MinWidth = 400;
			txb.TextWrapping = TextWrapping.Wrap;
			txb.AcceptsReturn = true;
			txb.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
			txb.Margin = new Thickness(20);
			controlList.Add(txb);
			txb.TextChanged += txb_TextChanged;
		}

		void txb_TextChanged(object sender, TextChangedEventArgs e) {
			SetAns();
		}

		/// <summary>
		/// Gathers the answer for the current type from the controls into _userAnswer, then
		/// publishes it.
		/// </summary>
		private void SetAns() {
			switch (QstnType) {
				case JalnoRen.Db.QstnTypes.SingleChoices:
					SetSingleChoicesAns();
					break;

				case JalnoRen.Db.QstnTypes.ShortAnswer:
					SetShortAnswerAns();
					break;

				case JalnoRen.Db.QstnTypes.MultipleChoices:
					SetMultipleChoicesAns();
					break;

				case JalnoRen.Db.QstnTypes.Judgements:
					SetJudgementsAns();
					break;

				case JalnoRen.Db.QstnTypes.Completion:
					SetCompletionAns();
					break;

			}

			// This must be set before SetValue, because SetValue runs UserAnswerChanged
			// synchronously and reads the marker there.
			LastSender = "Me";
			SetValue(UserAnswerProperty, _userAnswer);
		}

		/// <summary>
		/// Joins the text of every box with Constants.BlankMask and adds no mask after the last, so
		/// boxes "x", "" and "y" give x, mask, mask, y. Splitting that in GetCompletionAns gives
		/// back three parts, so empty boxes keep their place.
		/// </summary>
		private void SetCompletionAns() {
			string userAns = "";
			for (int i = 0; i < controlList.Count(); i++) {
				userAns += ((TextBox)controlList[i]).Text;
				if (i != controlList.Count() - 1) {
					userAns += Constants.BlankMask;
				}
			}
			_userAnswer = userAns;
		}

		/// <summary>
		/// Only the first button is tested, so any state in which it is unchecked records "F".
		/// </summary>
		private void SetJudgementsAns() {
			//记录答案
			if (((RadioButton)controlList[0]).IsChecked == true) {
				_userAnswer = "T";
			}
			else {
				_userAnswer = "F";
			}

		}

		/// <summary>
		/// The text is trimmed here, but GetShortAnswerAns puts the stored text back as it is.
		/// </summary>
		private void SetShortAnswerAns() {
			_userAnswer = ((TextBox)controlList[0]).Text.Trim();
		}

		/// <summary>
		/// Upper-case letters come from list position, in order: checked boxes 0 and 2 give "AC",
		/// which GetMultipleChoicesAns lowers and maps back.
		/// </summary>
		private void SetMultipleChoicesAns() {
			//记录答案
			string userAns = "";
			int index = 0;
			foreach (var ch in controlList) {
				if ((ch as CheckBox).IsChecked == true) {
					userAns += ((char)('A' + index)).ToString();
				}
				index++;
			}
			// When nothing is checked, the question counts as unanswered again.
			_userAnswer = userAns != "" ? userAns : null;
		}

		/// <summary>
		/// If more than one is found checked, the last one wins; with none checked, _userAnswer
		/// keeps its earlier value. Index 1 records "B".
		/// </summary>
		private void SetSingleChoicesAns() {
			//记录答案
			int ich = 0;
			int selected = -1;
			foreach (var ch in controlList) {
				if ((ch as RadioButton).IsChecked == true) {
					selected = ich;
				}
				ich++;
			}
			if (selected != -1)
				_userAnswer = ((char)('A' + selected)).ToString();
		}
	}
}
