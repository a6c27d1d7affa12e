/*
 * Builds a GetRewards button whose init_xy holds a chosen number of options, each with a 0.5 s
 * slect_ani_pos1 clip, plus two ChooseHero_Change_PointHero targets, and checks what on_release
 * does to them; a last test times how ChooseHero_anim_auto removes its own object.
 */
using System;
using UnityEngine;
using Xunit;

public class ChooseHeroTests : SceneTest
{
    private static ChooseHero_option_image_accept Option(int i)
    {
        GameObject option = new GameObject("option" + i);
        option.transform.localPosition = new Vector3(i, 0, 0);
        option.AddComponent<Animation>().AddClip(new AnimationClip { length = 0.5f }, "slect_ani_pos1");
        ChooseHero_option_image_accept accept = option.AddComponent<ChooseHero_option_image_accept>();
        // The component recorded (i, 0, 0) on waking, so this move to y 5 lets the test see
        // reset_xy restore y 0.
        option.transform.localPosition = new Vector3(i, 5, 0);
        return accept;
    }

    private static ChooseHero_GetRewards_accept Button(int options)
    {
        GameObject button = new GameObject("GetRewards");
        ChooseHero_GetRewards_accept accept = button.AddComponent<ChooseHero_GetRewards_accept>();
        accept.init_xy = new Transform[options];
        for (int i = 0; i < options; i++) accept.init_xy[i] = Option(i).transform;
        accept.re_btn = new GameObject("re").AddComponent<ChooseHero_Change_PointHero>().transform;
        accept.gr_btn = new GameObject("gr").AddComponent<ChooseHero_Change_PointHero>().transform;
        return accept;
    }

    [Fact]
    public void GetRewardsResetsTheFiveOptionsThenAsksForTheReward()
    {
        ChooseHero_GetRewards_accept button = Button(5);

        // With five options each is reset, animated and flagged 2, one ReceiveReward event is
        // posted, and only re_btn gets reset_start true.
        button.on_release();

        for (int i = 0; i < 5; i++)
        {
            ChooseHero_option_image_accept option = button.init_xy[i].GetComponent<ChooseHero_option_image_accept>();
            Assert.Equal((float)i, option.transform.localPosition.x);
            Assert.Equal(0, option.transform.localPosition.y);
            Assert.True(option.animation.IsPlaying("slect_ani_pos1"));
            Assert.Equal(2, option.flag);
        }
        AssertEvent(Assert.Single(Logic.Got), "PointHero", "UIPointHero", "ReceiveReward", null);
        Assert.True(button.re_btn.GetComponent<ChooseHero_Change_PointHero>().reset_start);
        Assert.False(button.gr_btn.GetComponent<ChooseHero_Change_PointHero>().reset_start);
    }

    [Fact]
    public void GetRewardsWithFewerThanFiveOptionsThrowsAndPostsNothing()
    {
        ChooseHero_GetRewards_accept button = Button(4);

        // With four options the call throws before any event goes out.
        Assert.Throws<IndexOutOfRangeException>(button.on_release);
        Assert.Empty(Logic.Got);
    }

    [Fact]
    public void AnimationRemovesItselfAfterItsTimeOut()
    {
        GameObject standard = new GameObject("anim");
        standard.AddComponent<ChooseHero_anim_auto>();
        GameObject quick = new GameObject("quick");
        // Built inactive so the 0.3 s timeOut is set before it wakes.
        quick.SetActive(false);
        quick.AddComponent<ChooseHero_anim_auto>().timeOut = 0.3f;
        quick.SetActive(true);

        // Times add up: quick survives 0.28 s and is gone at 0.30 s; standard survives 0.9 s and
        // is gone at 1.0 s.
        Engine.Run(0.28f);
        Assert.True(quick != null);
        Engine.Run(0.02f);
        Assert.True(quick == null);
        Engine.Run(0.6f);
        Assert.True(standard != null);
        Engine.Run(0.1f);
        Assert.True(standard == null);
    }
}
