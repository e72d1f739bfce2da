/*
 * Each test adds one entity to a fresh database, makes it the active document with an editor
 * reading cursor lines from a string, and captures standard output to check DragIt's result, the
 * entity's end position and what was drawn.
 */
using System;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using ClassLibrary;
using Xunit;

public class DragByIDTests
{
    private readonly Entity entity = new Entity();
    private readonly StringWriter drawn = new StringWriter();

    // Joins the host as the example does.
    private DragByID Start(long id, string cursor)
    {
        Database db = new Database();
        db.Add(entity);
        Application.DocumentManager.MdiActiveDocument = new Document { Database = db, Editor = new Editor(new StringReader(cursor)) };
        Console.SetOut(drawn);
        return new DragByID { myObjectID = id, x = 1, y = 2 };
    }

    [Fact]
    public void DragsByEachCursorStepAndDrawsOnlyMoves()
    {
        // Start is (1,2,0): the first line moves 0, the second (3,4,0), the repeat 0 and the last
        // (1,0,1), giving (4,4,1) and only two draws.
        DragByID drag = Start(1, "1 2 0\n4 6 0\n4 6 0\n5 6 1\n");

        Assert.True(drag.DragIt());
        Assert.Equal("(4,4,1)", entity.Position.ToString());
        Assert.Equal("Drawn at (3,4,0)\nDrawn at (4,4,1)\n", drawn.ToString().Replace("\r", ""));
    }

    [Fact]
    public void EscapeCancelsTheDrag()
    {
        Start(1, "4 6 0\nesc\n").DragIt();

        Assert.Equal("(0,0,0)", entity.Position.ToString());
    }

    [Fact]
    public void IdZeroOrUnknownMovesNothing()
    {
        DragByID drag = Start(0, "4 6 0\n");

        Assert.False(drag.DragIt());
        // The low 32 bits of this id are 1, yet the lookup throws rather than finding entity 1.
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => Start(1L << 32 | 1, "4 6 0\n").DragIt());
        Assert.Equal("(0,0,0)", entity.Position.ToString());
        Assert.Equal("", drawn.ToString());
    }
}
