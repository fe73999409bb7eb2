// Opening scene: the story before stage 1. Taps on Trigger step Slide01's four captions; the next one
// plays the gradation bars and fades Slide02 in, the gradation's end types its first caption, and each
// tap then types the next of its 38 captions. The tap after the last loads Stage01.
using System.Collections.Generic;
using UnityEngine;

namespace Example.Scenes
{
    public static class OpeningScene
    {
        public static void Build(SceneBuilder b)
        {
            Opening opening = b.Add<Opening>("Opening");
            b.Add<FadeManager>("FadeManager");
            List<GameObject> slides = StoryParts.Slides(b, 2);
            StoryParts.Played<TweenAlpha>(b, "Slide02");
            StoryParts.Played<TweenAlpha>(b, "Slide02/Dantyo");
            StoryParts.Played<TweenPosition>(b, "GradationBottom");
            StoryParts.Played<TweenPosition>(b, "GradationTop").onFinished.Add(new EventDelegate(opening, "GradationEnd"));
            b.Set(opening, "trigger", StoryParts.Trigger(b));
            b.Set(opening, "skipButton", StoryParts.Skip(b));
            b.Set(opening, "dantyo", "Dantyo");
            b.Set(opening, "gradation_top", "GradationTop");
            b.Set(opening, "gradation_bottom", "GradationBottom");
            b.Set(opening, "slides", slides);
            b.Set(opening, "labels1", StoryParts.Captions(b, slides[0], 1, 4, false, true));
            b.Set(opening, "labels2", StoryParts.Captions(b, slides[1], 2, 38, true, false));
        }
    }
}
