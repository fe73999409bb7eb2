// Parts that the story screens (Opening, St21_Story, Ending_01 to Ending_03) share: the full-screen tap
// area, the skip button, the slides, their captions, the tweens the scripts play and the result panel.
using System.Collections.Generic;
using UnityEngine;

namespace Example.Scenes
{
    static class StoryParts
    {
        /// <summary>The full-screen tap area: a sprite with a collider ("Trigger OnTrigger").</summary>
        public static UI2DSprite Trigger(SceneBuilder b)
        {
            b.Obj("Trigger", typeof(BoxCollider2D));
            return b.Add<UI2DSprite>("Trigger");
        }

        /// <summary>The skip button, hidden until the script shows it ("Skip SkipButton").</summary>
        public static UI2DSprite Skip(SceneBuilder b)
        {
            b.Off("Skip", typeof(BoxCollider2D));
            return b.Add<UI2DSprite>("Skip");
        }

        /// <summary>Slides Slide01, Slide02, ...: sprites, only the first one shown.</summary>
        public static List<GameObject> Slides(SceneBuilder b, int count)
        {
            List<GameObject> slides = new List<GameObject>();
            for (int i = 1; i <= count; i++)
            {
                string path = "Slide" + i.ToString("00");
                slides.Add(i == 1 ? b.Obj(path, typeof(UI2DSprite)) : b.Off(path, typeof(UI2DSprite)));
            }
            return slides;
        }

        /// <summary>A slide's fade-in: it plays when the slide shows and, at its end, calls the script's method (the scene's onFinished).</summary>
        public static TweenAlpha FadeIn(GameObject slide, MonoBehaviour script, string end)
        {
            TweenAlpha tween = slide.AddComponent<TweenAlpha>();
            tween.from = 0f;
            tween.to = 1f;
            tween.onFinished.Add(new EventDelegate(script, end));
            return tween;
        }

        /// <summary>A tween that the script plays itself: built disabled (the widget at alpha 0 for a fade).</summary>
        public static T Played<T>(SceneBuilder b, string path) where T : UITweener
        {
            T tween = b.Add<T>(path);
            tween.enabled = false;
            TweenAlpha alpha = tween as TweenAlpha;
            if (alpha != null)
            {
                b.Add<UI2DSprite>(path).alpha = 0f;
                alpha.from = 0f;
                alpha.to = 1f;
            }
            return tween;
        }

        /// <summary>
        /// Captions slide/Text{list}_00, _01, ...: the first one shown when firstShown. Typed ones are
        /// labels whose text is their object's name (the script types that text out).
        /// </summary>
        public static List<GameObject> Captions(SceneBuilder b, GameObject slide, int list, int count, bool typed, bool firstShown)
        {
            List<GameObject> captions = new List<GameObject>();
            for (int i = 0; i < count; i++)
            {
                string path = slide.name + "/Text" + list + "_" + i.ToString("00");
                GameObject go = i == 0 && firstShown ? b.Obj(path) : b.Off(path);
                if (typed) b.Label(path);
                captions.Add(go);
            }
            return captions;
        }

        /// <summary>The result panel that the script fades in, with its buttons (each a collider: "Home GoToHome").</summary>
        public static TweenAlpha Result(SceneBuilder b, params string[] buttons)
        {
            TweenAlpha panel = Played<TweenAlpha>(b, "ResultPanel");
            foreach (string button in buttons) b.Obj("ResultPanel/" + button, typeof(BoxCollider2D));
            return panel;
        }
    }
}
