// Stand-in for the Unity player: creates the start object "Main" with the game's Main component,
// runs the frames, and reads the player's taps from standard input between frames.
using System;
using System.IO;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        const int FramesAtEnd = 10;

        /// <summary>
        /// What Unity does with the start scene: the object "Main" gets the game's Main component.
        /// </summary>
        public static GameObject Boot()
        {
            GameObject main = new GameObject("Main");
            main.AddComponent(System.Type.GetType("Main, Assembly-CSharp", true));
            return main;
        }

        public static int Main(string[] args)
        {
            Boot();
            Engine.Frame();
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                if (!Run(line.Trim(), Console.Out))
                {
                    Engine.Quit();
                    return 0;
                }
                Engine.Frame();
            }
            RunFrames(FramesAtEnd);
            Engine.Quit();
            return 0;
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
                Engine.Frame();
        }

        /// <summary>
        /// Runs one command line; false for quit.
        /// </summary>
        public static bool Run(string line, TextWriter output)
        {
            string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return true;
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    RunFrames(words.Length > 1 ? int.Parse(words[1]) : 1);
                    break;
                case "click":
                    Click(Need(words, output), words.Length > 2 ? words[2] : null);
                    break;
                case "type":
                    TypeText(Need(words, output), words.Length > 2 ? words[2] : "");
                    break;
                case "show":
                    if (words.Length > 1)
                    {
                        GameObject root = GameObject.Find(words[1]);
                        if (root != null)
                            Show(root.transform, 0, output);
                    }
                    else
                    {
                        foreach (GameObject root in Engine.Roots())
                            if (root.activeSelf)
                                Show(root.transform, 0, output);
                    }
                    break;
                default:
                    output.WriteLine("unknown command: " + words[0]);
                    break;
            }
            return true;
        }

        static GameObject Need(string[] words, TextWriter output)
        {
            GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
            if (target == null)
                output.WriteLine("no active object " + (words.Length > 1 ? words[1] : ""));
            return target;
        }

        /// <summary>
        /// As NGUI's camera does on a tap: OnClick to every script of the object; a tag is set on
        /// the object's button first.
        /// </summary>
        public static void Click(GameObject target, string tag)
        {
            if (target == null)
                return;
            if (tag != null)
            {
                Type buttonType = System.Type.GetType("NGUIButtonEvent, Assembly-CSharp", true);
                Component button = target.GetComponent(buttonType);
                if (button != null)
                    buttonType.GetField("Tag").SetValue(button, tag);
            }
            // The object gets OnClick straight away, with no raycast, no collider check and no
            // OnPress before it, all of which NGUI's UICamera goes through before it sends
            // OnClick.
            target.SendMessage("OnClick");
        }

        public static void TypeText(GameObject target, string text)
        {
            if (target == null)
                return;
            UIInput input = target.GetComponent<UIInput>();
            if (input != null)
                input.value = text;
        }

        static void Show(Transform t, int depth, TextWriter output)
        {
            if (!t.gameObject.activeSelf)
                return;
            string text = new string(' ', depth * 2) + t.name;
            UILabel label = t.GetComponent<UILabel>();
            if (label != null)
                text += " label=\"" + label.text + "\"";
            UISprite sprite = t.GetComponent<UISprite>();
            if (sprite != null)
                text += " sprite=" + sprite.spriteName;
            UIInput input = t.GetComponent<UIInput>();
            if (input != null)
                text += " input=\"" + input.value + "\"";
            output.WriteLine(text);
            for (int i = 0; i < t.childCount; i++)
                Show(t.GetChild(i), depth + 1, output);
        }
    }
}
