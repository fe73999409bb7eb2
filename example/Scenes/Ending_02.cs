// Ending_02 scene (stage 25's first key): six slides. Slide01, Slide02, Slide04 and Slide05 fade in as
// they show and their fade's end types their caption; each tap on Trigger shows the next slide, and the
// tap after Slide06 fades the result panel in: Home goes to Title.
using System.Collections.Generic;
using UnityEngine;

namespace Example.Scenes
{
    public static class Ending_02Scene
    {
        public static void Build(SceneBuilder b)
        {
            Ending_02 ending = b.Add<Ending_02>("Ending_02");
            b.Add<FadeManager>("FadeManager");
            List<GameObject> slides = StoryParts.Slides(b, 6);
            StoryParts.FadeIn(slides[0], ending, "Slide1TweenEnd");
            StoryParts.FadeIn(slides[1], ending, "Slide2TweenEnd");
            StoryParts.FadeIn(slides[3], ending, "Slide4TweenEnd");
            StoryParts.FadeIn(slides[4], ending, "Slide5TweenEnd");
            b.Set(ending, "trigger", StoryParts.Trigger(b));
            b.Set(ending, "skipButton", StoryParts.Skip(b));
            b.Set(ending, "resultPanel", StoryParts.Result(b, "Home"));
            b.Set(ending, "slides", slides);
            b.Set(ending, "labels1", StoryParts.Captions(b, slides[0], 1, 1, true, false));
            b.Set(ending, "labels2", StoryParts.Captions(b, slides[1], 2, 1, true, false));
            b.Set(ending, "labels4", StoryParts.Captions(b, slides[3], 4, 1, true, false));
            b.Set(ending, "labels5", StoryParts.Captions(b, slides[4], 5, 1, true, false));
        }
    }
}
