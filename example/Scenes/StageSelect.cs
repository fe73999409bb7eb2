// StageSelect scene: the grid of stage cells. The script clones the template cell Grid/Stage01 for the
// other stages and each cell reads its number, lock, clear and collection marks from PlayerPrefs. A tap
// on an open cell loads its stage ("Stage05 OnScene"); Title goes back ("Title OnTitle").
using UnityEngine;

namespace Example.Scenes
{
    public static class StageSelectScene
    {
        public static void Build(SceneBuilder b)
        {
            global::StageSelect.StageSelect select = b.Add<global::StageSelect.StageSelect>("StageSelect");
            b.Add<UIGrid>("Grid").maxPerLine = 5;
            global::StageSelect.SceneLabel cell = b.Add<global::StageSelect.SceneLabel>("Grid/Stage01");
            b.Obj("Grid/Stage01", typeof(UISprite), typeof(BoxCollider2D));
            b.Add<UILabel>("Grid/Stage01/Number");
            b.Off("Grid/Stage01/GrayFilter");
            b.Off("Grid/Stage01/Cleared");
            b.Add<UILabel>("Grid/Stage01/Cleared/ClearNumber");
            b.Off("Grid/Stage01/Collection");
            b.Add<UILabel>("Grid/Stage01/Collection/CollectionNumber");
            b.Set(cell, "number_label", "Grid/Stage01/Number");
            b.Set(cell, "clear_label", "Grid/Stage01/Cleared/ClearNumber");
            b.Set(cell, "collection_label", "Grid/Stage01/Collection/CollectionNumber");
            b.Set(cell, "grayfilter", "Grid/Stage01/GrayFilter");
            b.Set(cell, "cleared", "Grid/Stage01/Cleared");
            b.Set(cell, "collections", "Grid/Stage01/Collection");
            b.Set(select, "stage", "Grid");
            b.Set(select, "stage01", cell);
            b.Obj("Title", typeof(BoxCollider2D));
        }
    }
}
