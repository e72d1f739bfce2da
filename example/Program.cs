// Plays the CAD host and its COM caller on entity 1. Arguments: myObjectID x y z.
using System;
using System.Globalization;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using ClassLibrary;

Database db = new Database();
Entity entity = new Entity();
db.Add(entity);
Application.DocumentManager.MdiActiveDocument = new Document { Database = db, Editor = new Editor(Console.In) };

DragByID drag = new DragByID
{
    myObjectID = long.Parse(args[0]),
    x = double.Parse(args[1], CultureInfo.InvariantCulture),
    y = double.Parse(args[2], CultureInfo.InvariantCulture),
    z = double.Parse(args[3], CultureInfo.InvariantCulture)
};

Console.WriteLine(drag.DragIt());
Console.WriteLine("Entity at " + entity.Position);
