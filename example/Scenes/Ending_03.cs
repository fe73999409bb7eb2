// Ending_03 scene (stage 25's true ending): four slides, shown a tap on Trigger at a time; on Slide02 the
// first tap fades the bracelet in, on Slide04 taps step its seven captions. The next tap fades the
// result panel in: Home goes to Title, Review opens the review address, Report a mail.
using System.Collections.Generic;
using UnityEngine;

namespace Example.Scenes
{
    public static class Ending_03Scene
    {
        public static void Build(SceneBuilder b)
        {
            Ending_03 ending = b.Add<Ending_03>("Ending_03");
            b.Add<FadeManager>("FadeManager");
            List<GameObject> slides = StoryParts.Slides(b, 4);
            b.Set(ending, "trigger", StoryParts.Trigger(b));
            b.Set(ending, "skipButton", StoryParts.Skip(b));
            b.Set(ending, "resultPanel", StoryParts.Result(b, "Home", "Review", "Report"));
            b.Set(ending, "bracelet", StoryParts.Played<TweenAlpha>(b, "Slide02/Bracelet"));
            b.Set(ending, "slides", slides);
            b.Set(ending, "labels4", StoryParts.Captions(b, slides[3], 4, 7, false, true));
        }
    }
}
