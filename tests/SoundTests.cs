using System.Collections.Generic;
using System.Linq;
using Framework;
using UnityEngine;
using Xunit;
using static MainScene;

public class SoundTests : GameTest
{
    private static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

    private static CharacterDefinition Character(AudioClip theme)
    {
        var character = ScriptableObject.CreateInstance<CharacterDefinition>();
        character.musicTheme = theme;
        return character;
    }

    [Fact]
    public void MusicAndSoundEffectsPlay()
    {
        SideScene.Load();
        var music = MusicController.Instance;
        var source = Get<AudioSource>(music, "musicAudioSource");
        AudioClip a = Clip("a", 3), b = Clip("b", 3), theme = Clip("theme", 3);
        Set(music, "standardMusicTracks", new[] { a, b });

        // After a pause the first track plays, at the volume the multiplier leaves.
        Assert.True(StandIn.RunUntil(() => source.isPlaying, 200, 0.05f));
        Assert.Same(a, source.clip);
        music.VolumeMultiplier = 0.5f;
        StandIn.RunFrame();
        Assert.Equal(0.5f, source.volume, 3);

        // A character's theme waits for the playing track to fade out.
        music.PlaySpecial(Character(theme));
        Frames(1f, 0.05f);
        Assert.Same(a, source.clip);
        Assert.InRange(source.volume, 0.1f, 0.4f);
        Frames(1.1f, 0.05f);
        Assert.Same(theme, source.clip);
        Assert.Equal(0.5f, source.volume, 3);

        // When it ends, after the idle delay, the rotation goes on with the next track.
        Frames(3f + 5.5f, 0.05f);
        Assert.Same(b, source.clip);
        music.SetMusicPitch(0.8f);
        Assert.Equal(0.8f, source.pitch);

        // A sound bank with a clip plays it on its own source, which goes when the clip ends.
        var bank = SoundController.Instance.inventoryTabSwitch;
        var click = Clip("click", 0.2f);
        bank.clips = new[] { click };
        bank.volume = new FloatRange(0.6f, 0.6f);
        SidebarInventory.Instance.SelectPatternTab();
        var played = Object.FindObjectsOfType<AudioSource>().Single(s => s.clip == click);
        Assert.True(played.isPlaying);
        Assert.Equal(0.6f, played.volume, 3);
        Frames(0.3f, 0.05f);
        Assert.True(played == null);
    }

    [Fact]
    public void QuestGiverThemeTakesTurnsWithTheStandardTracks()
    {
        SideScene.Load();
        var music = MusicController.Instance;
        var source = Get<AudioSource>(music, "musicAudioSource");
        AudioClip a = Clip("a", 3), b = Clip("b", 3), theme = Clip("theme", 3);
        Set(music, "standardMusicTracks", new[] { a, b });
        var quest = ScriptableObject.CreateInstance<QuestDefinition>();
        quest.questGiverCharacter = Character(theme);
        Take(quest);

        var heard = new List<AudioClip>();
        for (var t = 0f; t < 30f; t += 0.1f)
        {
            StandIn.RunFrame(0.1f);
            if (source.isPlaying && heard.LastOrDefault() != source.clip) heard.Add(source.clip);
        }
        Assert.Equal(new[] { theme, a, theme, b }, heard);
    }
}
