/*
 * Turns the text table into scenes. Read splits Table once into lists of word rows, keyed by the
 * scene name on each unindented line. Build, the engine's scene loader, replays a scene's rows in
 * table order: it creates objects with their components, adds the controller script, wires buttons
 * to the controller, and applies disabled, hidden, parent and position settings. Rows that look
 * objects up by name need those objects created by an earlier row. Expand turns a range such as
 * c4..c10 into single names for every row, and Loads counts builds so the host can tell a level
 * was built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Builds each scene by name, as shared/scenes.md lists them: every named object gets a
// tk2dSprite, an AudioSource, a ParticleSystem with its Renderer and a tk2dSpriteAnimator;
// the controller object gets the controller; tap targets get a tk2dButton.
//   objects   the scene's objects ("c4..c10" names a run)
//   buttons   NAME:MESSAGE[:ARGUMENT], or NAME:PRESSED/RELEASED for a button held down
//   disabled  buttons that start disabled      hidden    sprites that start at alpha 0
//   at        NAME:X,Y start positions          children  CHILD:PARENT
public static class Scenes
{
    /// <summary>
    /// A scene's first row holds its name, the controller object's name and the controller type's
    /// name. Each indented row starts with a keyword that Build's switch matches.
    /// </summary>
    const string Table = @"
scene2 s2 ChocolateLevelController
  objects Arrow Arrow1 btn btr butter choco chocoa chocoa1 chocoa2 fg fsound gf i1 knife ksound next o1 ov1 oven p1 p2 part psound smoke spoon
  buttons choco:choco btn:btnoven next:nextbtn
  disabled btn
  hidden Arrow Arrow1 chocoa chocoa1 chocoa2 btr gf
scene3 s3 SodaEggLevelController
  objects Arrow blayer cover egg1 egg2 eggg eggg2 egsound flayer flour flourpart ho i1 next o o1 part pp psound s1 s2 soda sodapart
  buttons soda:sodabtn flour:f1 next:nextbtn
  disabled flour
  hidden Arrow eggg eggg2
scene4 s4 MixingSceneController
  objects Arrow Arrow1 bar bled bowl chamag dp e1 e2 gg gg1 i1 ind layer1 machine msound next o o1 part pp psound ylayer yout yu
  buttons ylayer:dahibtn machine:machinedown/machineup next:nextbtn
  disabled machine
  at dp:-3,0
  hidden Arrow Arrow1 ind layer1 yu
scene5 s5 SugarSceneController
  objects Arrow blayer bsugar coco flourpart i1 next o p5 part pp psound se se1 sodapart ssugar sugar
  buttons sugar:gt next:nextbtn
  children coco:p5
  hidden Arrow se1
scene6 s6 KitchenSceneController
  objects Arrow Arrow1 bar bled bowl3 cho dp i1 ind layer1 machine msound next o pan part pp psound salt sodapart ssound sug
  buttons machine:machinedown/machineup next:nextbtn
  disabled machine
  at dp:-3,0
  children cho:pan layer1:bowl3
  hidden Arrow Arrow1 ind
scene7 s7 ChocolateSceneController
  objects Arrow b2 b4 chocolayer i1 next o part pp psound
  buttons next:nextbtn
  children chocolayer:b2
  hidden Arrow
scene8 s8 RedButtonSceneController
  objects Arrow Arrow1 b4a bar bsound clayer csound door doora dp g2 i1 next o part pp psound red
  buttons red:redbtn next:nextbtn
  disabled red
  at dp:-3,0
  children clayer:b4a
  hidden Arrow Arrow1 doora
scene9 s9 KitchenStage9
  objects Arrow1 b5 cl i1 next o part pp psound
  buttons next:nextbtn
  children cl:b5
  hidden Arrow1
scene10 s10 KnifeMover
  objects Arrow Arrow1 c2 i1 ind knife o o1 pp y1l y2l k1 k2 k3 k1a k2a k3a next part psound
  buttons next:nextbtn
  at knife:-2.31,-0.67 c2:3.2,-0.5 k1:3,-2.5 k2:3.8,-2.5 k3:4.6,-2.5 k1a:-1.2,0.3 k2a:-0.65,0.5 k3a:-0.1,0.3
  hidden Arrow Arrow1 o1 y1l y2l k1a k2a k3a
scene11 s11 PuzzleController
  objects b1..b5 br1..br5 c4..c10 next t1..t20 u1 u2
  buttons b1:b1 b2:b2 b3:b3 b4:b4 b5:b5 t1:br1:1 t2:br1:2 t3:br1:3 t4:br1:4 t5:br2:1 t6:br2:2 t7:br2:3 t8:br2:4 t9:br3:1 t10:br3:2 t11:br3:3 t12:br3:4 t13:br4:1 t14:br4:2 t15:br4:3 t16:br4:4 t17:br5:1 t18:br5:2 t19:br5:3 t20:br5:4 next:nextbtn
  disabled b2 b3 b4 b5
  hidden c4..c10
scene12 s12 ResultController
  objects c4..c10 g home parta psound replay rate
  buttons home:home replay:replay rate:rate
";

    static readonly Dictionary<string, List<string[]>> scenes = Read();

    static Dictionary<string, List<string[]>> Read()
    {
        var read = new Dictionary<string, List<string[]>>();
        List<string[]> scene = null;
        foreach (string line in Table.Split('\n'))
        {
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // An unindented line starts a new scene and is also stored as that scene's first row.
            // Indented lines are added to the latest scene.
            if (!char.IsWhiteSpace(line[0])) read[words[0]] = scene = new List<string[]>();
            scene.Add(words);
        }
        // scene1 has no rows. The key only lets Has accept it, and Build takes its own path before
        // reading rows.
        read["scene1"] = null;
        return read;
    }

    public static int Loads { get; private set; }

    public static bool Has(string name) { return scenes.ContainsKey(name); }

    public static void Build(string name)
    {
        Console.WriteLine("scene " + name + " loaded");
        // Counted before building, so scene1 counts too.
        Loads++;
        if (name == "scene1") { BuildFirst(); return; }
        List<string[]> scene = scenes[name];
        // The header row: for scene2 this makes an object named s2 that carries
        // ChocolateLevelController.
        GameObject controller = Object(scene[0][1]);
        // The type is looked up in GameManager's assembly, and a name not found there throws.
        // Added before every other object, the controller comes first in the engine's behaviour
        // list, so its Start runs first.
        controller.AddComponent(typeof(GameManager).Assembly.GetType(scene[0][2], true));
        // The header row is visited too, but its first word matches no case, so it is skipped.
        foreach (string[] row in scene)
            for (int i = 1; i < row.Length; i++)
                foreach (string word in Expand(row[i]))
                {
                    string[] part = word.Split(':');
                    switch (row[0])
                    {
                        case "objects": Object(part[0]); break;
                        case "buttons": Button(part, controller); break;
                        case "disabled": GameObject.Find(word).GetComponent<tk2dButton>().enabled = false; break;
                        // This replaces the whole color with white at alpha 0.
                        case "hidden": GameObject.Find(word).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0); break;
                        // The parent setter keeps world positions, so a child stays where it was
                        // built.
                        case "children": GameObject.Find(part[0]).transform.parent = GameObject.Find(part[1]).transform; break;
                        case "at":
                            // For 'knife:-2.31,-0.67', part[1] splits into -2.31 and -0.67, giving
                            // the position (-2.31, -0.67, 0).
                            string[] xy = part[1].Split(',');
                            GameObject.Find(part[0]).transform.position = new Vector3(Number(xy[0]), Number(xy[1]));
                            break;
                    }
                }
    }

    // The first scene holds TsAdsManager with its inspector values.
    static void BuildFirst()
    {
        // AddComponent does not run Start, so these fields are set before the manager's Start runs
        // on the next frame step.
        TsAdsManager ads = new GameObject("AdsManager").AddComponent<TsAdsManager>();
        ads.BannerPosition = AMPosition.Bottom;
        ads.GameAccount = AccountName.JalvaNex;
        ads.GameGenre = GameType.Game2D;
        ads.PSBannerID = "banner-unit";
        ads.PSInterstitialID = "interstitial-unit";
        ads.PSUnityID = "unity-game";
        ads.GooglePackage = "com.example.chocolatecake";
    }

    /// <summary>
    /// Every object gets the same set, so a script's GetComponent for any of these types finds one
    /// on any table object.
    /// </summary>
    static GameObject Object(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<tk2dSprite>();
        go.AddComponent<AudioSource>();
        go.AddComponent<ParticleSystem>();
        go.AddComponent<Renderer>();
        go.AddComponent<tk2dSpriteAnimator>();
        return go;
    }

    /// <summary>
    /// For 't1:br1:1' this puts a button on t1 that sends br1 with argument 1 to the controller.
    /// For 'machine:machinedown/machineup' it sets the pressed and released names instead of
    /// messageName.
    /// </summary>
    static void Button(string[] part, GameObject target)
    {
        tk2dButton button = GameObject.Find(part[0]).AddComponent<tk2dButton>();
        button.targetObject = target;
        string[] held = part[1].Split('/');
        if (held.Length == 2) { button.pressedMessageName = held[0]; button.releasedMessageName = held[1]; }
        else button.messageName = part[1];
        if (part.Length > 2) button.messageArgument = int.Parse(part[2], CultureInfo.InvariantCulture);
    }

    static IEnumerable<string> Expand(string word)
    {
        int dots = word.IndexOf("..", StringComparison.Ordinal);
        if (dots < 0) { yield return word; yield break; }
        // For 't1..t20': dots is 2, and trimming digits from 't1' leaves the prefix 't'. first
        // parses '1' and last parses the text after the dots and one prefix length, '20', yielding
        // t1 to t20. The second name's prefix is skipped by length, not compared.
        string prefix = word.Substring(0, dots).TrimEnd("0123456789".ToCharArray());
        int first = int.Parse(word.Substring(prefix.Length, dots - prefix.Length), CultureInfo.InvariantCulture);
        int last = int.Parse(word.Substring(dots + 2 + prefix.Length), CultureInfo.InvariantCulture);
        for (int i = first; i <= last; i++) yield return prefix + i;
    }

    /// <summary>
    /// This throws FormatException on text that is not a number.
    /// </summary>
    internal static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
