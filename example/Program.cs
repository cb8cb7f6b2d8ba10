// Starts the super launcher as the engine would: saves the species given, builds in code what the
// scene and its prefabs hold (blank sprites, no art), runs ten seconds of frames, and, as the physics
// engine, delivers each box's landing trigger once it has flown past the right edge of the screen.
using System;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 1 || !int.TryParse(args[0], out int species) || species < 0 || species > 4)
        {
            Console.WriteLine("usage: dotnet run --project example -- <species 0-4>");
            return 2;
        }
        PlayerPrefs.SetInt(Prefs.SPECIES_TYPE, species);

        new GameObject("TweenScript").AddComponent<TweenScript>();
        GameObject[] characters = new GameObject[3], boxes = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            characters[i] = new GameObject("super_character");
            characters[i].AddComponent<UISprite>();
            boxes[i] = new GameObject("box_" + i);
            boxes[i].AddComponent<UISprite>().spriteName = "box_" + i;
            boxes[i].AddComponent<Box_script>();
        }
        GameObject launcher = new GameObject("super_Launcher");
        super_script super = launcher.AddComponent<super_script>();
        super.super_Launcher = launcher;
        super.characterPrefab = characters;
        super.boxPrefab = boxes;

        Collider2D ground = new GameObject("ground").AddComponent<Collider2D>();
        GameObject box = null;
        Vector3 start = Vector3.zero;
        int throws = 0;
        for (int frame = 0; frame < 600; frame++)
        {
            Host.Frame(1f / 60f);
            GameObject current = GameObject.Find("super_box");
            if (current != box)
            {
                box = current;
                start = box.transform.localPosition;
            }
            if (box.transform.localPosition.x > 360f)
            {
                UISprite character = launcher.transform.FindChild("super_character(Clone)").GetComponent<UISprite>();
                Console.WriteLine("throw " + ++throws + ": " + character.spriteName + " threw " + box.GetComponent<UISprite>().spriteName
                    + " from " + start + ", landed at " + box.transform.localPosition);
                box.SendMessage("OnTriggerEnter2D", ground);
            }
        }
        return throws > 0 ? 0 : 1;
    }
}
