/// <summary>
/// A tutorial shown this session: its id in the Tutorials table, and HB_COMPLETED 1 once it was
/// executed.
/// </summary>
public class TutorialsClass
{
    public int TUTORIAL_ID { get; set; }

    public int HB_COMPLETED { get; set; }
}

/// <summary>
/// The current tutorial, with its kind.
/// </summary>
public class RYTutorialDetail : TutorialsClass
{
    public TutorialType TUTORIAL_TYPE { get; set; }
}
