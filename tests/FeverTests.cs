/*
 * Tests for the fever shows as the species scripts play them over time. BuildFever gives the
 * script a fake scene: one sprite object for each public GameObject field, stored in the map `o`,
 * plus the children the script looks up by name. Each test starts the fever with FeverTime_Start
 * and then steps the clock with At and Shown, which share the `now` field. At each step the test
 * checks activation, alpha, depth, positions, sprite frames and the gold that is spawned.
 * CheckShow is the timeline that all five scripts share, and it ends with FeverTime_End.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class FeverTests : EngineTest
{
    /// <summary>
    /// Maps each field name to the object made for it, so the helpers and asserts can reach the
    /// objects the script holds by name.
    /// </summary>
    Dictionary<string, GameObject> o = new Dictionary<string, GameObject>();

    // What a fever scene holds: a TweenScript, and an object named after each GameObject field of the
    // script, with the children the script looks up. The banner and the lights start off.
    MonoBehaviour BuildFever(Type script)
    {
        Add<TweenScript>("TweenScript");
        GameObject host = new GameObject(script.Name);
        // AddComponent<T> is generic, and the script type is only known at run time, so the closed
        // method is built and called through reflection.
        MonoBehaviour fever = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(host, null);
        // Every public field of type GameObject gets its own fresh object with a UISprite, so
        // sprite, alpha and depth reads never find a missing component.
        foreach (FieldInfo field in script.GetFields())
        {
            if (field.FieldType != typeof(GameObject)) continue;
            GameObject go = new GameObject(field.Name);
            go.AddComponent<UISprite>();
            field.SetValue(fever, go);
            o[field.Name] = go;
        }
        // Copies of the gold prefab need a Label_gold child holding a UILabel, because CheckShow
        // reads the amount from that label.
        Child(o["GoldPrefab"], "Label_gold").AddComponent<UILabel>();
        o["GoldPrefab"].AddComponent<Spawned>();
        for (int i = 1; i <= 3; i++)
        {
            Child(o["ob_character_left_building"], "sp_character_" + i);
            Child(o["ob_character_right_building"], "sp_character_" + i);
        }
        // Only the species scripts declare ob_center, so the five-dancer center stage is built
        // just for them.
        if (o.ContainsKey("ob_center"))
        {
            for (int i = 1; i <= 5; i++) Child(o["ob_center"], "sp_character_" + i);
            Child(o["ob_center"], "sp_stage");
        }
        // These objects start inactive so the test can watch the script switch them on.
        foreach (string off in new[] { "ob_Fever_bg", "sp_building_left", "sp_building_right", "sp_dance_time", "sp_lighting_left", "sp_lighting_right", "sp_circle_lighting_left", "sp_circle_lighting_right" })
            o[off].SetActive(false);
        // Adding Spawned to the gold prefab runs its Awake, which lists the prefab itself;
        // clearing the list leaves only instantiated copies in it.
        Spawned.all.Clear();
        // These two settings set the gold shown in CheckShow: item level 3 and buff 2 give the
        // expected label "+300" (50 * 3 * 2).
        PlayerPrefs.SetInt(Prefs.ITEM_LEVEL + 4, 3);
        PlayerPrefs.SetInt(Prefs.GOLD_BUFF, 2);
        return fever;
    }

    string Sprite(GameObject go, string child = null)
    {
        return (child == null ? go : go.transform.FindChild(child).gameObject).GetComponent<UISprite>().spriteName;
    }

    int Depth(string building, int i)
    {
        return o[building].transform.FindChild("sp_character_" + i).GetComponent<UISprite>().depth;
    }

    /// <summary>
    /// Seconds of frames already run since FeverTime_Start. It starts at 0 in every test, because
    /// xUnit builds a new instance for each test.
    /// </summary>
    float now;

    // Runs frames up to that many seconds after FeverTime_Start.
    void At(float time)
    {
        // Runs only the gap to the target time, and `now` never moves back. At(4.6) after At(4.0)
        // runs round(0.6 * 60) = 36 frames.
        if (time > now) Run(time - now);
        now = Math.Max(now, time);
    }

    // Every name that the sprite shows in the frames up to that time.
    HashSet<string> Shown(Func<string> sprite, float until)
    {
        HashSet<string> names = new HashSet<string>();
        // Samples one frame at a time and moves `now` itself, so a later At call picks up from
        // where sampling stopped.
        for (; now < until; now += 1f / 60f)
        {
            names.Add(sprite());
            Run(1f / 60f);
        }
        return names;
    }

    // The slide-in lands at 4.5 s, the dance and the gold start 2.5 s later; FeverTime_End stops both.
    void CheckShow(MonoBehaviour fever, Func<string> dancer, string dancePrefix)
    {
        Assert.False(o["ob_bg"].activeSelf);
        Assert.True(o["ob_Fever_bg"].activeSelf && o["sp_building_left"].activeSelf && o["sp_building_right"].activeSelf);
        // By 1.6 s the fever background and the buildings have fully faded in.
        At(1.6f);
        Assert.Equal(1f, o["ob_Fever_bg"].GetComponent<UISprite>().alpha);
        Assert.Equal(1f, o["sp_building_right"].GetComponent<UISprite>().alpha);
        At(4f);
        Assert.Equal(336f, o["sp_mirror_ball"].transform.localPosition.y, 3);
        Assert.False(o["sp_dance_time"].activeSelf);
        // At 4.6 s, just after the slide lands, the dance title and the lights are on, and the
        // building characters are lifted to depth 15.
        At(4.6f);
        Assert.True(o["sp_dance_time"].activeSelf && o["sp_circle_lighting_left"].activeSelf && o["sp_circle_lighting_right"].activeSelf);
        Assert.True(o["sp_lighting_left"].activeSelf && o["sp_lighting_right"].activeSelf);
        Assert.Equal(15, Depth("ob_character_left_building", 1));
        Assert.Equal(15, Depth("ob_character_right_building", 3));
        // Between 6.9 s and 7.2 s the first gold copy must appear. It is named fever_gold and sits
        // under ob_FeverTime.
        At(6.9f);
        Assert.Empty(Spawned.all);
        At(7.2f);
        Assert.NotEmpty(Spawned.all);
        GameObject gold = Spawned.all[0];
        Assert.Equal("fever_gold", gold.name);
        Assert.Same(o["ob_FeverTime"].transform, gold.transform.parent);
        Assert.Equal("+" + 50 * 3 * 2, gold.transform.FindChild("Label_gold").GetComponent<UILabel>().text);
        // Samples the 30 frames from 7.2 s to 7.7 s. They must show at least three different dance
        // frames, all starting with the species prefix.
        HashSet<string> dance = Shown(dancer, 7.7f);
        Assert.True(dance.Count >= 3);
        Assert.All(dance, name => Assert.StartsWith(dancePrefix, name));
        Assert.Equal(-248.35f, gold.transform.localPosition.x, 3);
        Assert.Equal(366.82f, gold.transform.localPosition.y, 3);

        // FeverTime_End is sent directly, so its effects can be asserted before any frame runs:
        // the old background returns and the depths drop to 2.
        fever.gameObject.SendMessage("FeverTime_End");
        Assert.True(o["ob_bg"].activeSelf);
        Assert.False(o["sp_dance_time"].activeSelf || o["sp_circle_lighting_left"].activeSelf || o["sp_circle_lighting_right"].activeSelf);
        Assert.Equal(2, Depth("ob_character_left_building", 2));
        Assert.Equal(2, Depth("ob_character_right_building", 1));
        At(7.9f);
        // The gold count taken at 7.9 s must not grow by 8.9 s, so no gold spawns after the end.
        // The side lights must be off by then.
        int made = Spawned.all.Count;
        At(8.9f);
        Assert.Equal(made, Spawned.all.Count);
        Assert.False(o["sp_lighting_left"].activeSelf || o["sp_lighting_right"].activeSelf);
    }

    [Fact]
    public void PigFeverShowRunsDancesAndThrowsGold()
    {
        // The species setting is stored before the script is built, and BuildFever does not clear
        // settings.
        PlayerPrefs.SetInt(Prefs.SPECIES_TYPE, 3);
        Fever_script fever = (Fever_script)BuildFever(typeof(Fever_script));
        fever.FeverTime_Start();
        Assert.Equal(-322f, o["leftCharacter_2"].transform.localPosition.y);
        string runner = ImgDatas.CHARACTER_FRAME[3][1][3];
        // During the first half second the right runner cycles through exactly frames 1 to 4 of
        // its run sprite.
        Assert.Equal(new HashSet<string> { runner + 1, runner + 2, runner + 3, runner + 4 }, Shown(() => Sprite(o["RightCharacter_2"]), 0.5f));
        Assert.StartsWith(ImgDatas.CHARACTER_FRAME[3][0][3], Sprite(o["leftCharacter_1"]));
        // At 3.6 s and again at 3.9 s, the left character holds the first frame of its dance. The
        // second left character has moved from y -322 to y -315.3.
        At(3.6f);
        Assert.Equal(ImgDatas.CHARACTER_DANCE[0][2] + 1, Sprite(o["leftCharacter_1"]));
        Assert.Equal(ImgDatas.CHARACTER_DANCE[1][0] + 1, Sprite(o["RightCharacter_2"]));
        Assert.Equal(-315.3f, o["leftCharacter_2"].transform.localPosition.y);
        At(3.9f);
        Assert.Equal(ImgDatas.CHARACTER_DANCE[0][2] + 1, Sprite(o["leftCharacter_1"]));
        CheckShow(fever, () => Sprite(o["ob_character_left_building"], "sp_character_1"), ImgDatas.CHARACTER_DANCE[0][0]);
    }

    [Theory]
    [InlineData(typeof(Fever_script_dog), 1)]
    [InlineData(typeof(Fever_script_cat), 2)]
    [InlineData(typeof(Fever_script_dragon), 3)]
    [InlineData(typeof(Fever_script_food), 4)]
    public void SpeciesFeverShowDancesOnTheCenterStage(Type script, int species)
    {
        MonoBehaviour fever = BuildFever(script);
        fever.gameObject.SendMessage("FeverTime_Start");
        // Only the food script swaps the stage sprite at start.
        if (species == 4) Assert.Equal("handcart_2", Sprite(o["ob_center"], "sp_stage"));
        // Index 0 is a placeholder, so the species number indexes the table directly.
        string prefix = new[] { null, ImgDatas.CHARACTER_DANCE_DOG[0], ImgDatas.CHARACTER_DANCE_CAT[3], ImgDatas.CHARACTER_DANCE_DRAGON[3], ImgDatas.CHARACTER_DANCE_FOOD[0] }[species];
        CheckShow(fever, () => Sprite(o["ob_center"], "sp_character_1"), prefix);
    }

    // A slide that ends after FeverTime_End still calls animationEnd, and a Dance_Delay still waiting
    // when FeverTime_End comes still wakes up: neither may start the dance.
    [Theory]
    [InlineData(typeof(Fever_script), 1f)]
    [InlineData(typeof(Fever_script_dog), 1f)]
    [InlineData(typeof(Fever_script_cat), 1f)]
    [InlineData(typeof(Fever_script_dragon), 1f)]
    [InlineData(typeof(Fever_script_food), 1f)]
    [InlineData(typeof(Fever_script), 5.5f)]
    [InlineData(typeof(Fever_script_dog), 5.5f)]
    [InlineData(typeof(Fever_script_cat), 5.5f)]
    [InlineData(typeof(Fever_script_dragon), 5.5f)]
    [InlineData(typeof(Fever_script_food), 5.5f)]
    public void NothingStartsAfterFeverTimeEnd(Type script, float end)
    {
        // An end at 1 s falls during the slide-in. An end at 5.5 s falls after the 4.5 s landing
        // but before the dance would start at 7 s.
        MonoBehaviour fever = BuildFever(script);
        fever.gameObject.SendMessage("FeverTime_Start");
        At(end);
        fever.gameObject.SendMessage("FeverTime_End");
        At(9f);
        Assert.False(o["sp_dance_time"].activeSelf);
        Assert.False(o["sp_lighting_left"].activeSelf || o["sp_lighting_right"].activeSelf);
        Assert.Empty(Spawned.all);
        // The depth going back to 2 shows that the end cleanup ran and was not undone later.
        Assert.Equal(2, Depth("ob_character_left_building", 1));
    }
}
