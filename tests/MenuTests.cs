/*
 * Tests the menu scene on the engine driver. Each test starts from World's first launch, or from a
 * Relaunch whose arguments pair a prefs key with its value. It then reaches a page with ToMenu or
 * ToLevelPage and drives it with Do commands such as tap, wait, swipe, key and answer. The checks
 * read printed lines, PlayerPrefs, the loaded level, the Buttons on offer and the open Dialog.
 * Time moves only through waits, taps and key presses, at 1/30 s a frame, so each wait also runs
 * the animations and coroutines that the asserts depend on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : World
{
    [Fact]
    public void First_start_sets_defaults_plays_the_intro_and_takes_touches_after_the_menu_animates()
    {
        Assert.Equal("MenuScene", Engine.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels));
        Assert.Equal(100, Coins);
        Assert.Equal("SignedOut", Get<GUITexture>("SignIn").texture.name);
        Assert.True(Printed("ad: interstitial menu"));
        Assert.True(Printed("analytics: StartUnique StartMenu  -1"));
        // The menu ignores touches during its intro. After 8 s no button is offered, and by 10 s
        // touch is on and the camera and title tractor have reached their end positions.
        Do("wait 8");
        Assert.Empty(Buttons);
        Assert.False(GlobalVariables.mb_TouchEnabled);
        Do("wait 2");
        Assert.True(GlobalVariables.mb_TouchEnabled);
        Assert.Contains("Play", Buttons);
        Assert.Equal(Get<Transform>("CameraFinalPos").position, Get<Transform>("Main Camera").position);
        Assert.Equal(new Vector3(0, 0, 0), Get<Transform>("TitleTractor").position);

        // With NoAds stored, neither the first-launch analytics line nor the menu interstitial may
        // appear after this relaunch.
        Relaunch("NoAds", "true");
        Assert.False(Printed("analytics: StartUnique StartMenu  -1"));
        Assert.False(Printed("ad: interstitial menu"));
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(3, false)]
    [InlineData(4, true)]
    [InlineData(14, true)]
    public void The_rate_prompt_comes_on_every_third_and_fifth_launch_until_rated(int launchesBefore, bool prompts)
    {
        // The count is given as it was before this launch, and the launch adds one, so the rule
        // meets the new count: 2 becomes 3 and prompts, 3 becomes 4 and does not, 4 becomes 5 and
        // prompts, 14 becomes 15 and prompts.
        Relaunch("GameEntryCount", launchesBefore);
        ToMenu();
        Assert.Equal(launchesBefore + 1, PlayerPrefs.GetInt("GameEntryCount"));
        Assert.Equal(prompts, Dialog != null);
        if (!prompts) return;
        Do("answer RATED");
        Assert.Equal(1, PlayerPrefs.GetInt("RateGame"));
        Assert.Contains(Engine.printed, l => l.StartsWith("url: market://details?id="));

        // Only the count is given again, so the stored RateGame keeps the prompt away, even on a
        // count that prompted before.
        Relaunch("GameEntryCount", launchesBefore);
        ToMenu();
        Assert.Null(Dialog);
    }

    [Theory]
    [InlineData(10, true)]
    [InlineData(11, false)]
    public void A_release_more_than_10_pixels_from_the_press_is_not_a_tap(float moved, bool taps)
    {
        ToMenu();
        var play = Engine.Find("Play").screenRect;
        var at = new Vector3(play.x + 20, play.y + 20);
        // With no moves, Drag gives one Began frame at the press point and one Ended frame at the
        // release point. A tap shows up as touch being switched off afterwards.
        Engine.Drag(at, at + new Vector3(moved, 0));
        Assert.Equal(taps, GlobalVariables.mb_TouchEnabled == false);
    }

    [Fact]
    public void Play_opens_the_mode_page_Back_returns_and_FreeMode_goes_to_vehicle_selection()
    {
        ToMenu();
        Do("tap Play", "wait 3");
        Assert.Equal(new[] { "Back", "Level", "FreeMode" }, Buttons);
        Do("tap Back", "wait 3");
        Assert.Contains("Play", Buttons);
        Do("tap Play", "wait 3", "tap FreeMode", "wait 1.1");
        Assert.Equal("VehicleSelectionPage", Engine.loadedLevel);
        Assert.Equal(eGAMEPLAY_MODE.MODE_SELECTION, GlobalVariables.mGameMode);
    }

    [Fact]
    public void A_swipe_picks_the_level_and_only_an_unlocked_one_starts()
    {
        Relaunch(GlobalVariables.sTotalUnlockedLevels, 2);
        ToLevelPage();
        Assert.Equal(new[] { "Back", "LevelCollider", "UnlockAll" }, Buttons);
        // The leftward swipe takes the carousel to currentValue 2, which does not start with two
        // levels unlocked. The 100 px rightward swipe steps back by one, since SwipeControl
        // negates the drag, and that level starts as level 2 in FREE_MODE.
        Do("swipe -200", "tap LevelCollider", "wait 2");
        Assert.Equal(2, SwipeControl.mee.currentValue);
        Assert.Equal("MenuScene", Engine.loadedLevel);
        Do("swipe 100", "tap LevelCollider", "wait 2");
        Assert.Equal("VehicleSelectionPage", Engine.loadedLevel);
        Assert.Equal(2, GlobalVariables.iCurrentLevel);
        Assert.Equal(eGAMEPLAY_MODE.FREE_MODE, GlobalVariables.mGameMode);
    }

    [Theory]
    [InlineData(2, 3, true)]
    [InlineData(1, 3, false)]
    [InlineData(2, 2, false)]
    [InlineData(2, 14, true)]
    [InlineData(2, 15, false)]
    public void Every_third_level_page_visit_offers_unlock_all_while_3_to_14_levels_are_unlocked(int visitsBefore, int unlocked, bool offers)
    {
        // The offer comes on a third visit while the unlocked count lies in 3..14. So (2,3) and
        // (2,14) offer, (1,3) is only the second visit, and 2 and 15 unlocked are out of range.
        Relaunch("Farming_LevelUnlockPopUp", visitsBefore, GlobalVariables.sTotalUnlockedLevels, unlocked);
        ToLevelPage();
        Assert.Equal(offers, Dialog == "dialog: Unlock All Levels | Unlock every level now? [YES/NO]");
        // With no dialog open, NativeDialog.Answer returns false and completes nothing, so no
        // purchase is printed.
        Do("answer YES");
        Assert.Equal(offers, Printed("billing: purchaseProduct " + Sku(8)));
    }

    [Fact]
    public void Levels_past_the_unlocked_count_are_drawn_at_half_opacity()
    {
        Relaunch(GlobalVariables.sTotalUnlockedLevels, 3);
        // There are fifteen levels. With 3 unlocked, Level1 to Level3 keep alpha 1 and the other
        // twelve are at 0.5.
        var alphas = Enumerable.Range(1, 15).Select(i => Get<SpriteRenderer>("Level" + i).color.a).ToArray();
        Assert.Equal(new[] { 1f, 1f, 1f }.Concat(Enumerable.Repeat(0.5f, 12)), alphas);
    }

    [Fact]
    public void Settings_toggles_sound_and_slides_the_credits_in_and_out()
    {
        ToMenu();
        Do("tap Settings", "wait 3");
        Assert.Equal(new[] { "Back", "Sound", "CreditsButton", "PromoCode" }, Buttons);
        // Sound is switched off first, so the later check can show that no click sound plays
        // during the credit taps and Back.
        Do("tap Sound");
        Assert.True(StaticVariables.soundOff);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOff"));
        Engine.printed.Clear();
        var shader = (Material)Field(MenuPageHandler.Instance, "_progressBarShader");
        // At 0.25 s into the credits slide the shader value is part way. By 0.75 s it has reached
        // 0 and the credits button has moved, and a second tap runs it back to 1.
        Do("tap CreditsButton", "wait 0.25");
        Assert.InRange(shader.GetFloat("_ProgressRev"), 0.1f, 0.9f);
        Do("wait 0.5");
        Assert.Equal(0f, shader.GetFloat("_ProgressRev"));
        Assert.Equal(new Vector3(-0.26f, 1.128412f, 0.6550345f), Get<Transform>("CreditsButton").localPosition);
        Do("tap CreditsButton", "wait 0.75");
        Assert.Equal(1f, shader.GetFloat("_ProgressRev"));
        Assert.DoesNotContain("sound: ButtonClick", Engine.printed);
        Do("tap Back", "wait 3");
        Assert.Contains("Play", Buttons);
        Relaunch();
        Assert.True(StaticVariables.soundOff);
    }

    [Fact]
    public void The_daily_bonus_is_shown_until_claimed_and_Claim_adds_the_days_coins()
    {
        ToMenu();
        Assert.Contains("DailyBonus", Buttons);
        Do("tap DailyBonus", "wait 1");
        Assert.Equal(new[] { "Claim", "Close" }, Buttons);
        Do("tap Close", "wait 1");
        Assert.Contains("Play", Buttons);
        Do("tap DailyBonus", "wait 1", "tap Claim", "wait 1");
        // 350 is the 100 first-start coins plus a bonus of 250. The earlier Close changed neither
        // the coins nor the bonus.
        Assert.Equal(350, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt(GlobalVariables._dailyBonusClaimed));
        Assert.DoesNotContain("DailyBonus", Buttons);
        Assert.Contains("Play", Buttons);
    }

    [Theory]
    [InlineData(3, 850)]
    [InlineData(8, 100)]
    public void The_bonus_grows_by_day_and_a_day_outside_1_to_7_gives_nothing(int day, int coins)
    {
        ToMenu();
        // The day is set after the menu is up, so only Claim reads it. Day 3 adds 750 to 100,
        // while day 8 adds nothing yet still marks the bonus claimed.
        PlayerPrefs.SetInt(GlobalVariables._dailyBonusDaysCount, day);
        Do("tap DailyBonus", "wait 1", "tap Claim");
        Assert.Equal(coins, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt(GlobalVariables._dailyBonusClaimed));
    }

    [Theory]
    [InlineData(0, 3, 3, false)]
    [InlineData(-1, 3, 4, true)]
    [InlineData(-3, 7, 1, true)]
    public void Each_new_calendar_day_moves_the_bonus_on_one_day(int daysAgo, int dayBefore, int dayNow, bool available)
    {
        // The stored date is today shifted by daysAgo, written yyyy-MM-dd, with the bonus already
        // claimed. The same day keeps day 3 claimed, and one day earlier moves 3 to 4 and reopens
        // it. Three days earlier still moves only one step, with day 7 wrapping to 1.
        Relaunch("DailyBonusDay", System.DateTime.Today.AddDays(daysAgo).ToString("yyyy-MM-dd"),
            GlobalVariables._dailyBonusDaysCount, dayBefore, GlobalVariables._dailyBonusClaimed, 1);
        Assert.Equal(dayNow, PlayerPrefs.GetInt(GlobalVariables._dailyBonusDaysCount));
        Assert.Equal(available, GlobalVariables.isDailyBonusAvaliable);
        ToMenu();
        Assert.Equal(available, Buttons.Contains("DailyBonus"));
    }

    [Fact]
    public void Back_opens_the_exit_pop_up_whose_buttons_close_it_mail_feedback_and_quit()
    {
        ToMenu();
        Do("key Escape", "wait 1");
        Assert.Equal(new[] { "Exit", "PlayOn", "FeedBack" }, Buttons);
        Do("key Escape", "wait 1");
        Assert.Contains("Play", Buttons);
        Do("key Escape", "wait 1", "tap FeedBack");
        Assert.Contains(Engine.printed, l => l.StartsWith("url: mailto:feedback@example.com?subject="));
        // PlayOn closes the pop-up. Reopening it and tapping Exit sets Engine.quit through
        // Application.Quit.
        Do("tap PlayOn", "wait 1", "key Escape", "wait 1", "tap Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void SignIn_LeaderBoard_Achievements_go_to_Play_Games_and_Share_opens_a_share()
    {
        ToMenu();
        // PlayGameServices.authenticate always raises the failed event, so the failure is logged
        // and the SignIn texture stays SignedOut. Share's text shows up percent-encoded in the
        // printed mailto link.
        Do("tap SignIn", "tap LeaderBoard", "tap Achievements", "tap Share");
        Assert.True(Printed("log: Authentication failed :: sign-in is not available here"));
        Assert.Equal("SignedOut", Get<GUITexture>("SignIn").texture.name);
        Assert.True(Printed("play games: show leaderboards"));
        Assert.True(Printed("play games: show achievements"));
        Assert.True(Printed("url: mailto:?subject=Farm%20Tractor&body=Drive%20tractors%20and%20harvesters%20on%20your%20own%20farm.%20https%3A%2F%2Fexample.com%2Ffarm-tractor"));
    }

    [Fact]
    public void The_level_carousel_lays_out_around_the_swipe_value_and_GUI_textures_scale_to_the_screen()
    {
        ToLevelPage();
        // SwipeControl moves smoothValue a third of the remaining gap each frame (10 × 1/30).
        // After the 30 frames of this wait, (2/3)^30, about 5e-6 of the gap, is left, well inside
        // the two-decimal check.
        Do("swipe -91", "wait 1");
        var level2 = Get<Transform>("Level2");
        Assert.Equal(1f, SwipeControl.mee.smoothValue, 2);
        Assert.Equal(-7f, level2.localPosition.x, 2);
        Assert.Equal(0.6f, level2.localScale.x, 2);
        Assert.Equal(0.45f, Get<Transform>("Level3").localScale.x, 2);
        var inset = Get<GUITexture>("Play").pixelInset;
        Assert.Equal((256f, 115.2f), (inset.width, inset.height));
    }

    [Fact]
    public void The_credits_drag_within_their_limits()
    {
        ToMenu();
        Do("tap Settings", "wait 3");
        var credits = Get<Transform>("CreditsText");
        // Dragging up 600 px in three moves lifts the credits while the touch lasts. After 3 s
        // they settle at the upper limit, y 2, and a drag down settles them at -2, both checked to
        // one decimal.
        Engine.Drag(new Vector3(100, 100), new Vector3(100, 700), 3);
        Assert.True(credits.position.y > 0);
        Do("wait 3");
        Assert.Equal(2f, credits.position.y, 1);
        Engine.Drag(new Vector3(100, 700), new Vector3(100, 0), 3);
        Do("wait 3");
        Assert.Equal(-2f, credits.position.y, 1);
    }
}
