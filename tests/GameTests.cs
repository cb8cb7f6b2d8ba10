/*
 * Tests for gameplay scripts driven by trigger events and timers. BuildLauncher sets up the super
 * launcher with character and box prefabs. BuildGoldScene sets up the Game_script and Main_script
 * singletons, two audio channels and a starting balance of 1000 gold. Each test then sends
 * OnTriggerEnter2D with colliders whose names choose the branch, runs frames, and checks what was
 * spawned, destroyed, credited or renamed. Destroyed objects are checked after a frame has run.
 */
using UnityEngine;
using Xunit;

public class GameTests : EngineTest
{
    // The super launcher's scene: a TweenScript, three character and three box prefabs (each box's
    // sprite named after its kind), and super_Launcher carrying super_script.
    super_script BuildLauncher(int species)
    {
        // The species must be stored before super_script is added. The single frame run afterwards
        // makes the first character and box.
        PlayerPrefs.SetInt(Prefs.SPECIES_TYPE, species);
        Add<TweenScript>("TweenScript");
        GameObject[] characters = new GameObject[3], boxes = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            characters[i] = new GameObject("super_character");
            characters[i].AddComponent<UISprite>();
            boxes[i] = new GameObject("box_prefab_" + i);
            // Each box's sprite name ends in its index, so a test can tell which kind was launched
            // from the character at position 3.
            boxes[i].AddComponent<UISprite>().spriteName = "box" + i;
            boxes[i].AddComponent<Box_script>();
        }
        super_script launcher = Add<super_script>("super_Launcher");
        launcher.super_Launcher = launcher.gameObject;
        launcher.characterPrefab = characters;
        launcher.boxPrefab = boxes;
        Run(1f / 60f);
        return launcher;
    }

    static UISprite Character(super_script launcher)
    {
        return launcher.transform.FindChild("super_character(Clone)").GetComponent<UISprite>();
    }

    [Fact]
    public void SuperLauncherThrowsBoxAfterBoxAndPausesDuringFever()
    {
        PlayerPrefs.SetInt(Prefs.CHARACTER_COLOR, 2);
        super_script launcher = BuildLauncher(1);
        UISprite character = Character(launcher);
        // The launcher's choice among the three characters is read back from the sprite prefix.
        // Character 2 uses frame column 3 and the others use column 2.
        int index = character.spriteName.StartsWith("dog1_3_") ? 0 : character.spriteName.StartsWith("dog2_3_") ? 1 : 2;
        Assert.Equal(ImgDatas.CHARACTER_FRAME[1][index][index == 2 ? 3 : 2] + 1, character.spriteName);
        Assert.Equal(new Vector3(0f, CoordinatesData_dog.SUPER_CHARACTER_Y[index], 0f), character.transform.localPosition);
        // Color 2 tints the green channel by its table value divided by 256.
        Assert.Equal(Strings.CHARACTER_COLOR[2, 1] / 256f, character.color.g);

        GameObject box = GameObject.Find("super_box");
        int kind = box.GetComponent<UISprite>().spriteName[3] - '0';
        Assert.Same(launcher.transform, box.transform.parent);
        Assert.Equal(CoordinatesData_dog.SUPER_COORDINATES[index, kind, 0], box.transform.localPosition.x);
        Assert.Equal(CoordinatesData_dog.SUPER_COORDINATES[index, kind, 1], box.transform.localPosition.y);
        Assert.Same(launcher.gameObject, box.GetComponent<Box_script>().ob_Launcher);
        Assert.Same(box, box.GetComponent<Box_script>().ob_Box);

        // After half a second the box has travelled past x 100 and the character shows frame 4.
        Run(0.5f);
        Assert.True(box.transform.localPosition.x > 100f);
        Assert.EndsWith("4", character.spriteName);
        Collider2D ground = Add<Collider2D>("ground");
        // Touching another collider removes the box once a frame has run, and a new super_box is
        // launched.
        box.SendMessage("OnTriggerEnter2D", ground);
        Run(1f / 60f);
        Assert.True(box == null);
        GameObject next = GameObject.Find("super_box");
        Assert.NotNull(next);
        Run(0.5f);
        Assert.True(next.transform.localPosition.x > 100f);

        // FeverTime_Dapth(true) drops the character to depth 2 and pauses launching, so no box
        // appears for 1 s. Passing false restores depth 6 and launches one at once.
        launcher.FeverTime_Dapth(true);
        Assert.Equal(2, character.depth);
        next.SendMessage("OnTriggerEnter2D", ground);
        Run(1f);
        Assert.Null(GameObject.Find("super_box"));
        launcher.FeverTime_Dapth(false);
        Assert.Equal(6, character.depth);
        Assert.NotNull(GameObject.Find("super_box"));
    }

    [Fact]
    public void SuperLauncherTintsOnlyDogsAndCats()
    {
        PlayerPrefs.SetInt(Prefs.CHARACTER_COLOR, 2);
        super_script launcher = BuildLauncher(0);
        // Species 0 ignores the color setting, so green stays at 1.
        Assert.Equal(1f, Character(launcher).color.g);
    }

    Gold_delete_script deleter;
    Main_script main;

    void BuildGoldScene()
    {
        Game_script game = Add<Game_script>("Game_script");
        game.lb_gold = Add<UILabel>("lb_gold");
        main = Add<Main_script>("Main_script");
        // Channel 1 is where the coin clip must end up playing. Channel 0 must stay silent.
        main.audioSource = new[] { Add<AudioSource>("channel0"), Add<AudioSource>("channel1") };
        main.audioClip = new[] { new AudioClip { name = "click" }, new AudioClip { name = "coin" } };
        deleter = Add<Gold_delete_script>("gold_delete");
        PlayerPrefs.SetInt(Prefs.ITEM_LEVEL + 4, 2);
        PlayerPrefs.SetInt(Prefs.GOLD_BUFF, 1);
        // Every gold test starts from 1000 gold, with item level 2 and buff 1.
        Prefs.Gold_Save(1000);
    }

    [Fact]
    public void FeverGoldIsCollected()
    {
        BuildGoldScene();
        Collider2D gold = Add<Collider2D>("fever_gold");
        deleter.OnTriggerEnter2D(gold);
        Run(1f / 60f);
        Assert.True(gold.gameObject == null);
        // A collider named fever_gold credits 120: the stored gold and the label both read 1120.
        Assert.Equal(1000 + 30 * 2 * 2, Prefs.getGold());
        Assert.Equal("1120", MonoSingleton<Game_script>.Instance.lb_gold.text);
        Assert.Equal("coin", main.audioSource[1].clip.name);
        Assert.True(main.audioSource[1].isPlaying);
        Assert.False(main.audioSource[0].isPlaying);
    }

    [Fact]
    public void PlainGoldIsRemovedWithoutCredit()
    {
        BuildGoldScene();
        Collider2D gold = Add<Collider2D>("gold_plus_prefab(Clone)");
        deleter.OnTriggerEnter2D(gold);
        Run(1f / 60f);
        Assert.True(gold.gameObject == null);
        Assert.Equal(1000, Prefs.getGold());
        // Gold with any other name is only destroyed. The label is never written, so it stays
        // null.
        Assert.Null(MonoSingleton<Game_script>.Instance.lb_gold.text);
        Assert.False(main.audioSource[1].isPlaying);
    }

    [Fact]
    public void BoxEnteringTheConstructorMakesOneMoreBox()
    {
        Game_script game = Add<Game_script>("Game_script");
        game.boxPrefab = new GameObject("box_prefab");
        game.boxPrefab.AddComponent<Spawned>();
        game.ob_BoxParent = new GameObject("ob_BoxParent");
        // Adding Spawned to the prefab listed the prefab itself, so the list is cleared before
        // counting copies.
        Spawned.all.Clear();
        constructor_script constructor = Add<constructor_script>("constructor");
        // Only a collider named box_prefab(Clone) makes a new box, placed under ob_BoxParent. A
        // character_event collider makes nothing.
        constructor.OnTriggerEnter2D(Add<Collider2D>("box_prefab(Clone)"));
        Assert.Single(Spawned.all);
        Assert.Same(game.ob_BoxParent.transform, Spawned.all[0].transform.parent);
        constructor.OnTriggerEnter2D(Add<Collider2D>("character_event"));
        Assert.Single(Spawned.all);
    }

    [Fact]
    public void EventCharacterReachingTheRightBuildingIsDeleted()
    {
        GameObject line = Add<Launcher_script>("launcher_line").gameObject;
        Collider2D character = Add<Collider2D>("character_event_2");
        character.transform.parent = line.transform;
        Collider2D other = Add<Collider2D>("character_2");
        other.transform.parent = line.transform;
        right_buillding_script building = Add<right_buillding_script>("right_building");
        building.OnTriggerEnter2D(character);
        building.OnTriggerEnter2D(other);
        // The event character is renamed at once and destroyed after a frame. The plain character
        // keeps its name and survives.
        Assert.Equal("delete_event_character", character.gameObject.name);
        Run(1f / 60f);
        Assert.True(character.gameObject == null);
        Assert.Equal("character_2", other.gameObject.name);
        Assert.False(other.gameObject == null);
    }

    [Fact]
    public void LevelUpBannerGoesOneSecondAfterTheTitleEnters()
    {
        Level_up_script script = Add<Level_up_script>("level_up");
        script.levelUp = new GameObject("levelUp");
        // A box collider does not start the timer: levelUp is still present 2 s later.
        script.OnTriggerEnter2D(Add<Collider2D>("box_prefab"));
        Run(2f);
        Assert.False(script.levelUp == null);
        script.OnTriggerEnter2D(Add<Collider2D>("Label_title_level"));
        // Label_title_level starts a one-second timer: levelUp is still present at 0.95 s and gone
        // by 1.05 s.
        Run(0.95f);
        Assert.False(script.levelUp == null);
        Run(0.1f);
        Assert.True(script.levelUp == null);
    }
}
