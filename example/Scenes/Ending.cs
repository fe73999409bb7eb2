// Ending scene: the three-page slideshow. The script fades the pages of Pages in and out by itself (in
// name order), then shows the review prompt Popup (HowWas: "Yes OnHowWas Yes" or "No OnHowWas No";
// then Review or Report: "Yes OnReview Yes", "No OnReport No", ...) or, once the player has answered,
// the Buttons: "Title OnTitle" goes back to Title.
using System;
using System.Reflection;
using UnityEngine;

namespace Example.Scenes
{
    public static class EndingScene
    {
        public static void Build(SceneBuilder b)
        {
            Ending ending = b.Add<Ending>("Ending");
            foreach (string page in new[] { "Page01", "Page02", "Page03" }) b.Add<UI2DSprite>("Pages/" + page);
            b.Set(ending, "pageobj", "Pages");

            GameObject body = b.Off("Popup", typeof(UI2DSprite));
            TweenScale scale = b.Add<TweenScale>("Popup");
            scale.from = Vector3.zero;
            GameObject[] panels = { b.Obj("Popup/HowWas"), b.Off("Popup/Review"), b.Off("Popup/Report") };
            foreach (GameObject panel in panels)
                foreach (string button in new[] { "Yes", "No" }) b.Obj("Popup/" + panel.name + "/" + button, typeof(BoxCollider2D));
            // Popup is a private struct: its fields are filled on a boxed copy that is then set whole.
            Type type = typeof(Ending).GetNestedType("Popup", BindingFlags.NonPublic);
            object popup = Activator.CreateInstance(type);
            type.GetField("body").SetValue(popup, body);
            type.GetField("scale").SetValue(popup, scale);
            type.GetField("popupobj").SetValue(popup, panels[0]);
            type.GetField("reviewobj").SetValue(popup, panels[1]);
            type.GetField("reportobj").SetValue(popup, panels[2]);
            b.Set(ending, "popup", popup);

            b.Off("Buttons");
            b.Obj("Buttons/Title", typeof(BoxCollider2D));
            b.Set(ending, "buttons", "Buttons");
        }
    }
}
