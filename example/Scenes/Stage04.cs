// Stage04 scene (GameManager04): the club room's book and tin soldiers, the jam in the heart room, the drawers;
// turning the four dolls to face left, left, right, left fades the clear item in, tappable after its Invoke.
// Play: ClubDoor, TextWindow, Dolls, DollBase01, DollBase02, DollBase03 (3 times), DollBase04, ClearItemSt4.
using System.Collections.Generic;

namespace Example.Scenes
{
    public static class Stage04Scene
    {
        public static void Build(SceneBuilder b)
        {
            StageSkeleton.Build<GameManager04>(b);
            StageSkeleton.Room(b, "白い扉", "ClubDoor tap click=TapClubDoor", "クラブ光");
            StageSkeleton.Room(b, "クローバー1", "本St4 tap click=TapClubBook", "Dolls tap click=ClubRoomDoll",
                "ClubShelfLeft click=TapShelfLeft", "ClubShelfRight click=TapShelfRight");
            StageSkeleton.Room(b, "ハート1", "ジャムSt4 tap click=HeartRoomJam");
            List<string> dolls = new List<string> { "ClearItemSt4 TweenAlpha click=TapClearItem" };
            for (int i = 1; i <= 4; i++)
            {
                string doll = "DollBase0" + i;
                dolls.Add(doll + " click=DollUp" + i);
                foreach (string face in new[] { "Front", "Left", "Back", "Right" }) dolls.Add(doll + "/" + doll + face);
            }
            StageSkeleton.Up(b, "DollSt4", dolls.ToArray());
            StageSkeleton.Up(b, "ItemBookSt4", "BookCover click=TapUpBook");
            StageSkeleton.Up(b, "ClubShelfLeft", "TopLeftDrawer click=TapShelfLeftTop", "UnderLeftDrawer click=TapShelfLeftUnder");
            StageSkeleton.Up(b, "ClubShelfRight", "TopRightDrawer click=TapShelfRightTop", "UnderRightDrawer click=TapSheldRightUnder");
            StageSkeleton.Screens(b, "ItemBookOpenSt4", "ItemJamSt4", "ClearItemSt4");
        }
    }
}
