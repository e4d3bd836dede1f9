using AC;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the engine stand-in's scene is static.
public class GameTests
{
    /// <summary>
    /// Build clears the static scene and Time.time, so each test starts at t=0 with new objects.
    /// </summary>
    public GameTests() => Program.Build();

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Scene.Frame(0.5f);
    }

    [Fact]
    public void DragTintsFollowsWithItsGrabOffsetAndStopsOnMouseUp()
    {
        var piece = Program.Pieces[0];
        // Grabbed 0.2 right of centre, so the pointer at (1, 2) must leave the piece at (0.8, 2).
        Input.mousePosition = Program.ToScreen(piece.transform.position + new Vector3(0.2f, 0, 0));
        piece.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(new Color32(190, 190, 190, 255), piece.barva.color);
        Assert.True(piece.Zvuk2.isPlaying);
        Assert.False(piece.Zvuk.isPlaying);
        Input.mousePosition = Program.ToScreen(new Vector3(1, 2, 0));
        Frames(1);
        Assert.Equal(0.8f, piece.transform.position.x, 3);
        Assert.Equal(2f, piece.transform.position.y, 3);

        piece.gameObject.SendMessage("OnMouseUp");
        var dropped = piece.transform.position;
        Assert.Equal(new Color32(255, 255, 255, 255), piece.barva.color);
        Assert.True(piece.Zvuk.isPlaying);
        Input.mousePosition = Program.ToScreen(new Vector3(-3, -2, 0));
        Frames(1);
        Assert.Equal(dropped, piece.transform.position);
    }

    [Fact]
    public void EachZoneIsFilledOnlyByItsOwnPieceAndClearedWhenItLeaves()
    {
        // One frame first, so every Start has run before Drag sends OnMouseDown.
        Frames(1);
        for (int i = 0; i < 8; i++)
        {
            var own = Program.Pieces[i];
            var zone = Program.Zones[i].transform.position;
            // The next piece, wrapping so that zone 7 is tried with Piece1.
            Program.Drag(Program.Pieces[(i + 1) % 8], zone);
            Assert.False(Program.Flag(i));
            Program.Drag(own, zone);
            Assert.True(Program.Flag(i));
            // This point is 1.5 below the pieces' row and far from every zone, so the piece leaves
            // without touching anything.
            Program.Drag(own, new Vector3(0, -2.5f, 0));
            Assert.False(Program.Flag(i));
        }
    }

    [Fact]
    public void FinishWaitsForAllEightThenShowsTheCutsceneAfterCasAndQuitsThreeSecondsLater()
    {
        float quitAt = -1;
        Application.quitting += () => { if (quitAt < 0) quitAt = Time.time; };
        for (int i = 0; i < 7; i++) Program.Drag(Program.Pieces[i], Program.Zones[i].transform.position);
        Frames(12);
        Assert.False(Program.Kamera.GetBool("je"));
        Assert.False(Program.Ending.activeSelf);

        Program.Drag(Program.Pieces[7], Program.Zones[7].transform.position);
        Assert.True(Program.Kamera.GetBool("je"));
        float finished = Time.time;
        // With Cas 2, the cutscene is not shown after 1.5 s but is after 2 s.
        Frames(3);
        Assert.False(Program.Ending.activeSelf);
        Frames(1);
        Assert.True(Program.Ending.activeSelf);
        Assert.Equal(-1, quitAt);
        Frames(6);
        // Cas 2 plus 3 s. Sums of 0.5 are exact in floats, so equality holds.
        Assert.Equal(finished + 2 + 3, quitAt);
    }

    [Fact]
    public void OpeningShowsHotspotsAfterTheFirstDelayAndDestroysTheBlackScreenAfterTheSecond()
    {
        Frames(2);
        Assert.False(Program.Hotspots.activeSelf);
        Assert.False(Program.Cernoch.GetBool("active"));
        Frames(1);
        Assert.True(Program.Hotspots.activeSelf);
        Assert.True(Program.Cernoch.GetBool("active"));
        Frames(1);
        Assert.Contains(Program.Black, Scene.Objects);
        Frames(1);
        Assert.DoesNotContain(Program.Black, Scene.Objects);
    }

    [Fact]
    public void PieceSavesAndLoadsUnlessPreventedAndUnreadableDataChangesNothing()
    {
        var saved = new GameObject();
        var piece = saved.AddComponent<ArrangingPuzzlePiece>();
        var remember = saved.AddComponent<RememberArrangingPuzzlePiece>();
        (remember.constantID, piece.currentSlot, piece.originalPosition) = (7, 3, new Vector3(1, 2, 3));
        var data = remember.SaveData();
        Assert.Equal(7, Serializer.LoadScriptData<ArrangingPuzzlePieceData>(data).objectID);
        (piece.currentSlot, piece.originalPosition) = (0, new Vector3(0, 0, 0));
        remember.LoadData(data);
        Assert.Equal(3, piece.currentSlot);
        Assert.Equal(new Vector3(1, 2, 3), piece.originalPosition);

        remember.SavePrevented = true;
        remember.LoadData("not saved data");
        Assert.True(remember.SavePrevented);
        Assert.Equal(3, piece.currentSlot);

        var prevented = remember.SaveData();
        remember.SavePrevented = false;
        piece.currentSlot = 5;
        // Data saved while prevented must bring the flag back and leave the slot alone.
        remember.LoadData(prevented);
        Assert.True(remember.SavePrevented);
        Assert.Equal(5, piece.currentSlot);
    }
}
