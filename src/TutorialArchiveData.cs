/// <summary>
/// The highest finished node of one tutorial event.
/// </summary>
public class TutorialArchiveData : SerializeAble
{
    public int TutorialFinishEventID;
    public int TutorialFinishNodeID;
}
