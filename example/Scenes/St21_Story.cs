// St21_Story scene: the story before stage 21. Each slide fades in as it shows and its fade's end types
// its first caption; taps on Trigger type the next captions (Slide02 has 2, Slide03 20) and move on to
// the next slide. The tap after the last caption loads Stage21.
using System.Collections.Generic;
using UnityEngine;

namespace Example.Scenes
{
    public static class St21_StoryScene
    {
        public static void Build(SceneBuilder b)
        {
            St21_Story story = b.Add<St21_Story>("St21_Story");
            b.Add<FadeManager>("FadeManager");
            List<GameObject> slides = StoryParts.Slides(b, 3);
            for (int i = 0; i < 3; i++) StoryParts.FadeIn(slides[i], story, "Slide" + i + "TweenEnd");
            b.Set(story, "trigger", StoryParts.Trigger(b));
            b.Set(story, "skipButton", StoryParts.Skip(b));
            b.Set(story, "slides", slides);
            b.Set(story, "labels1", StoryParts.Captions(b, slides[0], 1, 1, true, false));
            b.Set(story, "labels2", StoryParts.Captions(b, slides[1], 2, 2, true, false));
            b.Set(story, "labels3", StoryParts.Captions(b, slides[2], 3, 20, true, false));
        }
    }
}
