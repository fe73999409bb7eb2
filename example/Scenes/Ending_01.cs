// Ending_01 scene (from stage 20 without its collection): five slides. Slide01, Slide02 and Slide04
// fade in as they show and their fade's end types their first caption; taps on Trigger move on (and
// type Slide04's second caption); the tap after Slide05 fades the result panel in: Home goes to Title.
using System.Collections.Generic;
using UnityEngine;

namespace Example.Scenes
{
    public static class Ending_01Scene
    {
        public static void Build(SceneBuilder b)
        {
            Ending_01 ending = b.Add<Ending_01>("Ending_01");
            b.Add<FadeManager>("FadeManager");
            List<GameObject> slides = StoryParts.Slides(b, 5);
            StoryParts.FadeIn(slides[0], ending, "Slide1TweenEnd");
            StoryParts.FadeIn(slides[1], ending, "Slide2TweenEnd");
            StoryParts.FadeIn(slides[3], ending, "Slide3TweenEnd");
            b.Set(ending, "trigger", StoryParts.Trigger(b));
            b.Set(ending, "skipButton", StoryParts.Skip(b));
            b.Set(ending, "resultPanel", StoryParts.Result(b, "Home"));
            b.Set(ending, "slides", slides);
            b.Set(ending, "labels1", StoryParts.Captions(b, slides[0], 1, 1, true, false));
            b.Set(ending, "labels2", StoryParts.Captions(b, slides[1], 2, 1, true, false));
            b.Set(ending, "labels3", StoryParts.Captions(b, slides[3], 3, 2, true, false));
        }
    }
}
