// The host's part: builds the scene in code as the Unity scene wires it, then plays it frame by frame.
using System;
using AC;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Build and Flag reach these types by reflection: each needs a public field name and a public
    /// bool zone01 to zone08 that matches its place.
    /// </summary>
    public static readonly Type[] ZoneTypes =
        { typeof(zoneActivator), typeof(ZaDva), typeof(ZaTri), typeof(ZaCtyri), typeof(ZaPet), typeof(ZaSest), typeof(ZaSedem), typeof(ZaOsum) };
    public static readonly Component[] Zones = new Component[8];
    public static readonly DragandDrop[] Pieces = new DragandDrop[8];
    public static GameObject Black, Hotspots, Ending;
    public static Animator Kamera, Cernoch;

    static GameObject Placed(string tag, float x, float y)
    {
        var g = new GameObject { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        g.AddComponent<Collider2D>().radius = 0.3f;
        return g;
    }

    public static void Build()
    {
        Scene.Clear();
        var camera = new GameObject { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        Kamera = camera.AddComponent<Animator>();
        Black = new GameObject();
        Cernoch = Black.AddComponent<Animator>();
        Hotspots = new GameObject();
        Ending = new GameObject();
        Ending.SetActive(false);
        var director = new GameObject();
        director.AddComponent<HsptCtrl>().hotspotySecky = Hotspots;
        var opening = director.AddComponent<cutscene>();
        (opening.Cerna, opening.Cernoch, opening.CernaObrazovkaCas, opening.CernaObrazovkaCas2) = (Black, Cernoch, 1, 1);
        var finish = director.AddComponent<cutsceneBoolActive>();
        (finish.Cutscena, finish.Kamera, finish.Cas) = (Ending, Kamera, 2);
        for (int i = 0; i < 8; i++)
        {
            // Zones sit at y=1 and pieces at y=-1, one unit apart from x=-3.5 to 3.5. With radius
            // 0.3, colliders touch only within 0.6, so nothing starts out touching.
            Zones[i] = Placed("Untagged", i - 3.5f, 1).AddComponent(ZoneTypes[i]);
            // Set to its own piece's tag: zone 0 gets "Piece1".
            ZoneTypes[i].GetField("name").SetValue(Zones[i], "Piece" + (i + 1));
            var piece = Placed("Piece" + (i + 1), i - 3.5f, -1);
            Pieces[i] = piece.AddComponent<DragandDrop>();
            Pieces[i].barva = piece.AddComponent<SpriteRenderer>();
            Pieces[i].Zvuk = piece.AddComponent<AudioSource>();
            Pieces[i].Zvuk2 = piece.AddComponent<AudioSource>();
        }
    }

    public static bool Flag(int i) => (bool)ZoneTypes[i].GetField($"zone0{i + 1}").GetValue(Zones[i]);

    /// <summary>
    /// Inverse of ScreenToWorldPoint for this camera (size 3, 800x600): 0.01 world units per pixel,
    /// so world (1, 2) is screen (500, 500).
    /// </summary>
    public static Vector3 ToScreen(Vector3 w) => new(w.x * 100 + 400, w.y * 100 + 300, 0);

    // Grabs the piece a little off its centre, carries it over one frame and drops it there.
    public static void Drag(DragandDrop piece, Vector3 to)
    {
        // The piece keeps its offset from the pointer, so pointing at to + grab puts its centre on
        // to.
        var grab = new Vector3(0.1f, 0.1f, 0);
        Input.mousePosition = ToScreen(piece.transform.position + grab);
        piece.gameObject.SendMessage("OnMouseDown");
        Input.mousePosition = ToScreen(to + grab);
        // Triggers are checked before Update, so the zone sees the moved piece only in the next
        // frame.
        Scene.Frame(0.5f);
        Console.WriteLine($"  dragged {piece.gameObject.tag}: tint {piece.barva.color}, Zvuk2 playing {piece.Zvuk2.isPlaying}");
        piece.gameObject.SendMessage("OnMouseUp");
        Scene.Frame(0.5f);
        Console.WriteLine($"  dropped at {piece.transform.position}: tint {piece.barva.color}, Zvuk playing {piece.Zvuk.isPlaying}");
    }

    static string Flags()
    {
        var s = "";
        for (int i = 0; i < 8; i++) s += Flag(i) ? "1" : "0";
        return s;
    }

    public static void Main()
    {
        Build();
        bool quit = false;
        // Ends the loop below; the tests expect Quit 3 seconds after the ending cutscene shows.
        Application.quitting += () => quit = true;
        // Start runs at t=0.5, so with both delays 1 the hotspots show at t=1.5 and the black
        // screen is gone by t=2.5.
        for (int f = 0; f < 5; f++)
        {
            Scene.Frame(0.5f);
            Console.WriteLine($"t={Time.time}: hotspots shown {Hotspots.activeSelf}, Cernoch active {Cernoch.GetBool("active")}, " +
                $"black screen in scene {Scene.Objects.Contains(Black)}");
        }
        Console.WriteLine("Piece1 onto zone 2:");
        Drag(Pieces[0], Zones[1].transform.position);
        Console.WriteLine($"zone flags {Flags()}");
        for (int i = 0; i < 8; i++)
        {
            Console.WriteLine($"Piece{i + 1} onto its zone:");
            Drag(Pieces[i], Zones[i].transform.position);
            Console.WriteLine($"zone flags {Flags()}, camera je {Kamera.GetBool("je")}, cutscene shown {Ending.activeSelf}");
        }
        while (!quit)
        {
            Scene.Frame(0.5f);
            Console.WriteLine($"t={Time.time}: cutscene shown {Ending.activeSelf}");
        }
        Console.WriteLine($"quit at t={Time.time}");

        var saved = new GameObject();
        var arranged = saved.AddComponent<ArrangingPuzzlePiece>();
        var remember = saved.AddComponent<RememberArrangingPuzzlePiece>();
        (remember.constantID, arranged.currentSlot, arranged.originalPosition) = (7, 3, new Vector3(1, 2, 0));
        var data = remember.SaveData();
        Console.WriteLine($"saved {data}");
        (arranged.currentSlot, arranged.originalPosition) = (5, new Vector3(0, 0, 0));
        remember.LoadData(data);
        Console.WriteLine($"loaded: slot {arranged.currentSlot}, original position {arranged.originalPosition}");
        remember.LoadData("");
        Console.WriteLine($"loaded empty data: slot {arranged.currentSlot}, original position {arranged.originalPosition}");
    }
}
