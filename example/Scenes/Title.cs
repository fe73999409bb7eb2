// Title scene: TitleManager and its serialized objects, the four buttons (their taps go to TitleManager).
using UnityEngine;

namespace Example.Scenes
{
    public static class TitleScene
    {
        public static void Build(SceneBuilder b)
        {
            TitleManager title = b.Add<TitleManager>("TitleManager");
            b.Add<ActPackage>("ActPackage");
            // WebView is built inactive under ActPackage, so it starts hidden.
            b.Off("ActPackage/WebView");
            b.Add<AdEscapeBaner>("EscapeBanner");
            // Each of the four buttons gets only a BoxCollider2D here so it can be tapped; this
            // builder wires no handler to them.
            foreach (string button in new[] { "TitleBody/Start", "TitleBody/Select", "OtherButton/Collection", "OtherButton/Review" })
                b.Obj(button, typeof(BoxCollider2D));
            // These set the manager's serialized fields, each paired with one of the objects built
            // above.
            b.Set(title, "actpackage", "ActPackage");
            b.Set(title, "webview", "WebView");
            b.Set(title, "escape", "EscapeBanner");
            b.Set(title, "title_body", "TitleBody");
            b.Set(title, "otherButton", "OtherButton");
        }
    }
}
