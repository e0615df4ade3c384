// Stand-in for TextFx's TextMesh Pro label: it holds its text like a TextMeshProUGUI; its text
// animation has nothing to draw, so continuing it past its loop does nothing.
using TMPro;

namespace TextFx
{
    public enum ContinueType { Instant, EndOfLoop }

    public class TextFxAnimationManager
    {
        public void ContinuePastLoop(ContinueType continueType, float lerpSyncDuration = 0.5f, bool passNextInfiniteLoop = true, bool trimInterimLoops = true, float animationSpeedOverride = 1f) { }
    }

    public class TextFxTextMeshProUGUI : TextMeshProUGUI
    {
        public TextFxAnimationManager AnimationManager { get; } = new TextFxAnimationManager();
    }
}
