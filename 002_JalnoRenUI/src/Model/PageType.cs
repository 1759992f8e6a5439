/*
 * Page kinds, each with a fixed integer value from 0 to 7.
 */
namespace JalnoRen.UI.Model
{
    public enum PageType
    {
        SystemCenter=0,
        LearnAndExercise=1,
        SetMeal=2,
        OnlineAnswer=3,
        CooperativePatner=4,
        HDVideo=5,
        FriendlyShare = 6,
        OnlineService = 7
    }
}
