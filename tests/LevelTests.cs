using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the example's level, which resets the engine's and PlayerCtrl's static state, and
// plays it with the example's own commands.
public class LevelTests
{
    List<string> log = new List<string>();

    public LevelTests()
    {
        Engine.log = log.Add;
    }

    static bool Drawn(string name)
    {
        return GUI.drawn.Any(d => d.name == name);
    }

    int Count(string line)
    {
        return log.Count(l => l == line);
    }

    [Theory]
    [InlineData(1, 15, -20, 120, "Z1.0 Z2.0 Z3.0")]
    [InlineData(2, 20, -20, 120, "Z4.0 Z5.0 Z6.0 Z8.0")]
    [InlineData(3, 20, -195, 35, "Z10.0 Z11.0 Z12.0 Z13.0")]
    [InlineData(4, 25, -195, 35, "Z14.0 Z15.0 Z16.0 Z17.0 Z18.0")]
    public void WaveStart_SetsUpTheChosenWave(int wave, int zombies, float minX, float maxX, string active)
    {
        PlayerCtrl p = Level.Build(wave, false);
        Assert.Equal(1, p.GetComponent<AudioSource>().volume);
        Assert.True(p.fadeIn1.enabled);
        Assert.Equal(1.2f, p.gun.GetComponent<Animation>()["Reload"].speed);
        Assert.Equal((wave < 3 ? p.oldPosition : p.newPosition).position.x, p.player.transform.position.x);
        Assert.Equal((-50f, 40f, minX, maxX), (FPSCamCtrl.minY, FPSCamCtrl.maxY, FPSCamCtrl.minX, FPSCamCtrl.maxX));
        Assert.Equal((zombies, zombies), (PlayerCtrl.aliveZombie, PlayerCtrl.totalZombie));
        Assert.Equal(active, string.Join(" ", Engine.objects.Where(o => o.tag.StartsWith("Zombi") && o.activeSelf).Select(o => o.name)));
        Assert.True(Drawn("\"WAVE " + wave + "\""));
        Level.Command("wait 0.15");
        Assert.Equal(0, Count("sound burningFire"));
        Level.Command("wait 3.05");
        Assert.Equal(3, Count("sound burningFire"));
        Assert.False(Drawn("\"WAVE " + wave + "\""));
    }

    [Fact]
    public void Hud_DrawsHealthScoreAndOverlays_AndNothingWhilePaused()
    {
        PlayerCtrl p = Level.Build(1, false);
        Level.Command("hand LeftHand 50");
        Assert.Equal(0.5 * 1080 * 0.686, GUI.drawn.Single(d => d.name == "health").rect.width, 2);
        Assert.True(Drawn("healthBar") && Drawn("scoreBar") && Drawn("\"0\"") && p.pauseButton.activeSelf);
        Assert.False(Drawn("injuredImage"));
        PlayerCtrl.isAttack = true;
        Level.Command("wait 0.05");
        Assert.True(Drawn("injuredImage"));
        Level.Command("esc");
        Assert.Equal(new[] { "fade1" }, GUI.drawn.Select(d => d.name));
        Assert.False(p.pauseButton.activeSelf);
    }

    [Fact]
    public void Fire_FiveShotsASecond_AndTheRayHitsZombieCarOrWall()
    {
        PlayerCtrl p = Level.Build(1, false);
        Level.Command("fire 0.5");
        Assert.Equal(3, PlayerCtrl.noOfShoot);
        Assert.Equal(3, Count("anim gun Fire"));
        Assert.Equal(3, Count("sound weaponShoot"));
        Assert.Equal(3, Count("made muzzleFlash(Clone)"));
        Assert.Equal(2, Count("made bloodShoot(Clone)"));
        Assert.Equal(50, p.zombieArr1[0].GetComponent<ZombiCtrlScript>().life);
        Level.Command("look 53 0");
        Level.Command("fire 0.5");
        Assert.Equal(2, Count("made metalShoot(Clone)"));
        Assert.Equal(2, Count("sound metalShoot"));
        Level.Command("look -63 0");
        Level.Command("fire 0.5");
        Assert.Equal(10, Count("made dustShoot(Clone)"));
        Assert.Equal(8, PlayerCtrl.noOfShoot);
    }

    [Fact]
    public void Fire_OnAPhone_OnlyByATouchInsideTheFireSquare_AndNotWhilePaused()
    {
        Level.Build(1, true);
        Level.Command("fire 0.5");
        Level.Command("touch 100 100 0.5");
        Assert.Equal(0, PlayerCtrl.noOfShoot);
        Level.Command("touch 1800 200 0.1");
        Assert.Equal(1, PlayerCtrl.noOfShoot);
        Level.Command("esc");
        Level.Command("touch 1800 200 0.5");
        Assert.Equal(1, PlayerCtrl.noOfShoot);
    }

    [Fact]
    public void Reload_OnAnEmptyMagazineAndAfterTwentyShots_AndNoShotWhileItPlays()
    {
        Level.Build(1, false);
        Level.Command("look 100 0");
        PlayerCtrl.noOfShoot = PlayerCtrl.maxBullet;
        Level.Command("fire 0.05");
        Assert.Equal((0, 1, 1, 0), (PlayerCtrl.noOfShoot, Count("anim gun Reload"), Count("sound weaponReload"), Count("sound weaponShoot")));
        Level.Command("fire 2.4");
        Assert.Equal(0, Count("sound weaponShoot"));
        Level.Command("fire 4");
        Assert.Equal((0, 2, 20), (PlayerCtrl.noOfShoot, Count("anim gun Reload"), Count("sound weaponShoot")));
        Level.Command("fire 1");
        Assert.Equal(20, Count("sound weaponShoot"));
    }

    [Fact]
    public void Kill_FreezesAndScoresOnce_RemovesTheBody_AndActivatesTheNextZombie()
    {
        PlayerCtrl p = Level.Build(1, false);
        GameObject first = p.zombieArr1[0];
        Level.Command("fire 1");
        Assert.Equal(RigidbodyConstraints.FreezeAll, first.GetComponent<Rigidbody>().constraints);
        Assert.Equal((10f, 14), (PlayerCtrl.score, PlayerCtrl.aliveZombie));
        Assert.True(p.zombieArr1[1].activeSelf);
        Level.Command("fire 0.7");
        Assert.Equal((10f, 14), (PlayerCtrl.score, PlayerCtrl.aliveZombie));
        Assert.False(p.zombieArr1[2].activeSelf);
        Level.Command("wait 1.8");
        Assert.DoesNotContain(first, Engine.objects);
    }

    [Fact]
    public void Kill_InWave2_TheTagPicksTheWave2Array_AndAfterItsLastZombieNoneComes()
    {
        PlayerCtrl p = Level.Build(2, false);
        for (int i = 0; i < 5; i++)
        {
            p.zombieArr4[i].GetComponent<ZombiCtrlScript>().life = 1;
            Level.Command("fire 0.05");
            Level.Command("wait 2.5");
        }
        Assert.Equal((50f, 15), (PlayerCtrl.score, PlayerCtrl.aliveZombie));
        Assert.Equal(new[] { "index4:1", "index4:2", "index4:3", "index4:4" }, log.Where(l => l.StartsWith("index")));
        Assert.True(p.zombieArr4.All(z => !Engine.objects.Contains(z)));
        Assert.False(p.zombieArr1[1].activeSelf);
    }

    [Fact]
    public void Injured_OnlyByLeftHand_OneLifeAHit_AndOnlyEndBloodAtZero()
    {
        Level.Build(1, false);
        Level.Command("hand RightHand 3");
        Assert.Equal((100f, 0), (PlayerCtrl.life, Count("made blood(Clone)")));
        Level.Command("hand LeftHand 2");
        Assert.Equal((98f, 2), (PlayerCtrl.life, Count("made blood(Clone)")));
        PlayerCtrl.life = 1;
        Level.Command("hand LeftHand 3");
        Assert.Equal((0f, 3, 2), (PlayerCtrl.life, Count("made blood(Clone)"), Count("made endBlood(Clone)")));
    }

    [Theory]
    [InlineData(1, 20, "Z4.0 Z5.0 Z6.0 Z8.0")]
    [InlineData(2, 20, "Z10.0 Z11.0 Z12.0 Z13.0")]
    [InlineData(3, 25, "Z14.0 Z15.0 Z16.0 Z17.0 Z18.0")]
    public void NextWave_MovesOnAtOnce_AndSetsUpTheNewWave2_3SecondsLater(int wave, int zombies, string spawned)
    {
        PlayerCtrl p = Level.Build(wave, false);
        PlayerCtrl.aliveZombie = 0;
        Level.Command("wait 0.05");
        Assert.Equal(new[] { false, wave == 1, wave == 2, wave == 3 }, new[] { PlayerCtrl.wave1, PlayerCtrl.wave2, PlayerCtrl.wave3, PlayerCtrl.wave4 });
        Assert.Equal((zombies, zombies), (PlayerCtrl.aliveZombie, PlayerCtrl.totalZombie));
        GameObject[] next = spawned.Split(' ').Select(n => Engine.objects.Single(o => o.name == n)).ToArray();
        Assert.DoesNotContain(next, z => z.activeSelf);
        Level.Command("wait 2.3");
        Assert.All(next, z => Assert.True(z.activeSelf));
        Assert.True(new Fade_In_Script1[] { p.fadeIn2, p.fadeIn3, p.fadeIn4 }[wave - 1].enabled);
        Assert.True(Drawn("\"WAVE " + (wave + 1) + "\""));
        Assert.Equal((wave == 1 ? p.oldPosition : p.newPosition).position.x, p.player.transform.position.x);
        Assert.Equal(wave == 1 ? -20 : -195, FPSCamCtrl.minX);
        Assert.Equal(wave == 1 ? 120 : 35, FPSCamCtrl.maxX);
    }

    void AssertMissionScreen(PlayerCtrl p, GameObject screen)
    {
        Assert.True(screen.activeSelf && PlayerCtrl.screen_Paused && PlayerCtrl.missionScreenPaused);
        Assert.Equal(0, Time.timeScale);
        Assert.False(p.fireButton.activeSelf);
        Assert.True(p.GetComponent<AudioSource>().mute && AudioListener.volume == 0);
        Assert.Equal((1, true), (AdsManager.interstitials, AdsManager.bannerShown));
    }

    [Fact]
    public void MissionFailed_2_3SecondsAfterLifeZero_AndEscapeCannotLeaveIt()
    {
        PlayerCtrl p = Level.Build(1, false);
        PlayerCtrl.life = 1;
        Level.Command("hand LeftHand");
        Level.Command("wait 2.2");
        Assert.False(p.missonFailed.activeSelf);
        Level.Command("wait 0.1");
        AssertMissionScreen(p, p.missonFailed);
        Level.Command("esc");
        Level.Command("wait 1");
        AssertMissionScreen(p, p.missonFailed);
        Assert.False(p.pauseOption.activeSelf);
    }

    [Fact]
    public void MissionComplete_2_3SecondsAfterWave4IsCleared()
    {
        PlayerCtrl p = Level.Build(4, false);
        PlayerCtrl.aliveZombie = 0;
        Level.Command("wait 2.3");
        Assert.False(p.missionComplete.activeSelf || PlayerCtrl.wave4);
        Level.Command("wait 0.05");
        AssertMissionScreen(p, p.missionComplete);
    }

    [Fact]
    public void Pause_FreezesMutesAndShowsTheAdsOnce_AndResumeUndoesIt()
    {
        PlayerCtrl p = Level.Build(1, false);
        Level.Command("esc");
        Level.Command("fire 1");
        Assert.True(p.pauseOption.activeSelf && !p.fireButton.activeSelf && p.GetComponent<AudioSource>().mute);
        Assert.Equal((0f, 0f, 0), (Time.timeScale, AudioListener.volume, PlayerCtrl.noOfShoot));
        Assert.Equal((1, 1, 0), (Count("ad: interstitial"), Count("ad: banner shown"), Count("ad: banner hidden")));
        Level.Command("esc");
        Assert.True(!p.pauseOption.activeSelf && p.fireButton.activeSelf && !p.GetComponent<AudioSource>().mute);
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        Assert.Equal((1, false), (Count("ad: banner hidden"), AdsManager.bannerShown));
        Level.Command("esc");
        Assert.Equal(2, AdsManager.interstitials);
    }

    [Fact]
    public void SoundSetting_WalkStep_AndArmsIdle_EveryFrame()
    {
        PlayerCtrl p = Level.Build(1, false);
        AudioSource source = p.GetComponent<AudioSource>();
        Assert.True(p.GetComponent<Animation>().IsPlaying("Arms Idle"));
        Level.Command("sound OFF");
        Assert.True(source.mute && source.volume == 0 && AudioListener.volume == 0);
        Level.Command("walk 1");
        int steps = log.Count(l => l.StartsWith("sound walkStep"));
        Level.Command("wait 1");
        Assert.True(steps > 0 && steps == log.Count(l => l.StartsWith("sound walkStep")));
        Level.Command("sound ON");
        Assert.True(!source.mute && source.volume == 1 && AudioListener.volume == 1);
    }

    [Fact]
    public void CameraLook_IsHeldInsideTheWaveLimits()
    {
        Level.Build(2, false);
        Transform view = Camera.main.transform;
        Level.Command("look 500 500");
        Assert.Equal((-40f, 120f), (view.rotation.eulerAngles.x, view.rotation.eulerAngles.y));
        Level.Command("look -500 -500");
        Assert.Equal((50f, -20f), (view.rotation.eulerAngles.x, view.rotation.eulerAngles.y));
        Level.Command("look 73 50");
        Level.Command("fire 0.05");
        Assert.Equal(1, Count("made metalShoot(Clone)"));
        PlayerCtrl.aliveZombie = 0;
        Level.Command("wait 2.4");
        Assert.Equal(35, view.rotation.eulerAngles.y);
        Level.Command("look -500 0");
        Assert.Equal(-195, view.rotation.eulerAngles.y);
    }

    [Fact]
    public void FadeIn_FallsFromBlackAndDisablesItself()
    {
        PlayerCtrl p = Level.Build(1, false);
        Level.Command("wait 1");
        float before = GUI.drawn.Single(d => d.name == "fade1").alpha;
        Level.Command("wait 1");
        Assert.InRange(GUI.drawn.Single(d => d.name == "fade1").alpha, 0.01f, before - 0.3f);
        Level.Command("wait 1.1");
        Assert.False(p.fadeIn1.enabled || Drawn("fade1"));
    }

    [Fact]
    public void Zombie_WalksToThePlayer_AttacksInReach_AndStopsWhenDead()
    {
        PlayerCtrl p = Level.Build(1, false);
        GameObject z = p.zombieArr1[0];
        p.zombieArr2[0].SetActive(false);
        p.zombieArr3[0].SetActive(false);
        Level.Command("wait 1");
        Assert.Equal(9, Vector3.Distance(z.transform.position, p.transform.position), 2);
        Assert.False(PlayerCtrl.isAttack);
        Level.Command("wait 8");
        Assert.Equal(1.5, Vector3.Distance(z.transform.position, p.transform.position), 2);
        Assert.True(PlayerCtrl.isAttack && Drawn("injuredImage"));
        Level.Command("fire 1");
        Assert.False(PlayerCtrl.isAttack);
        Vector3 at = z.transform.position;
        Level.Command("wait 1");
        Assert.Equal(at.z, z.transform.position.z);
    }
}
