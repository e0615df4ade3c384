/// <summary>
/// A tutorial being shown: its id in the Tutorials table, and HB_COMPLETED 1 once it was executed.
/// </summary>
public class TutorialsClass
{
    public int TUTORIAL_ID { get; set; }

    public int HB_COMPLETED { get; set; }
}
