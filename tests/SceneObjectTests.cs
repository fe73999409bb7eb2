/*
 * Builds small scenes by hand with Host.RegisterScene and SceneBuilder and loads them through
 * GameHost. It then checks two components that no script calls: DecoAnswer, whose Play swaps its
 * sprites' on and off names for a short time, and DontDestroyObj, which outlives a scene load
 * until its Destroiy is called.
 */
using System.Collections.Generic;
using Example;
using UnityEngine;
using Xunit;

/// <summary>Components that a scene holds and no script calls: built as a scene would hold them.</summary>
public class SceneObjectTests
{
    [Fact]
    public void DecoAnswerShowsTheMarkThenRestoresItAfterAQuarterSecond()
    {
        GameHost.Boot();
        DecoAnswer deco = null;
        Host.RegisterScene("DecoTest", () =>
        {
            var b = new SceneBuilder();
            deco = b.Add<DecoAnswer>("Deco");
            var wrong = b.Add<UISprite>("Deco/Wrong");
            var right = b.Add<UISprite>("Deco/Right");
            wrong.spriteName = "batsu_on";
            right.spriteName = "maru_off";
            b.Set(deco, "decos", new List<UISprite> { wrong, right });
            b.Finish();
        });
        GameHost.Load("DecoTest");
        // Per the asserts, sprites[0] is Wrong and sprites[1] is Right.
        var sprites = deco.GetComponentsInChildren<UISprite>();

        deco.Play(true);
        Assert.Equal("maru_on", sprites[1].spriteName);
        Assert.Equal("batsu_off", sprites[0].spriteName);
        // Still changed at 0.2 s and restored by 0.3 s, so the restore falls between.
        Host.Advance(0.2f);
        Assert.Equal("maru_on", sprites[1].spriteName);
        Host.Advance(0.1f);
        Assert.Equal("maru_off", sprites[1].spriteName);
        Assert.Equal("batsu_on", sprites[0].spriteName);
    }

    [Fact]
    public void DontDestroyObjIsKeptAcrossASceneLoadUntilItsDeleteIsCalled()
    {
        GameHost.Boot();
        Host.RegisterScene("KeepTest", () =>
        {
            var b = new SceneBuilder();
            b.Add<DontDestroyObj>("Kept");
            b.Obj("Gone");
            b.Finish();
        });
        GameHost.Load("KeepTest");
        GameHost.Load("Title");
        Assert.NotNull(GameObject.Find("Kept"));
        Assert.Null(GameObject.Find("Gone"));

        GameObject.Find("Kept").GetComponent<DontDestroyObj>().Destroiy();
        // One more step is needed before the object is gone.
        Host.Step();
        Assert.Null(GameObject.Find("Kept"));
    }
}
