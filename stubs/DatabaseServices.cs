// Stand-in for the CAD host's drawing database: entities by id, opened in transactions.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct ObjectId
    {
        internal readonly nint Value;

        public ObjectId(nint value)
        {
            Value = value;
        }
    }

    public enum OpenMode
    {
        ForWrite
    }

    public class Entity
    {
        public Point3d Position { get; internal set; }

        /// <summary>
        /// Only the translation is applied, unlike AutoCAD's full matrix transform.
        /// </summary>
        public void TransformBy(Matrix3d transform)
        {
            Vector3d step = transform.Translation;
            Position = new Point3d(Position.X + step.X, Position.Y + step.Y, Position.Z + step.Z);
        }
    }

    public class Database
    {
        internal readonly Dictionary<nint, Entity> Entities = new Dictionary<nint, Entity>();

        public TransactionManager TransactionManager => new TransactionManager { Database = this };

        // Ids start at 1, as 0 means no entity.
        public ObjectId Add(Entity entity)
        {
            Entities.Add(Entities.Count + 1, entity);
            return new ObjectId(Entities.Count);
        }
    }

    public class TransactionManager
    {
        internal Database Database;

        public Transaction StartTransaction()
        {
            return new Transaction { Database = Database };
        }
    }

    public class Transaction : IDisposable
    {
        internal Database Database;
        // Positions to put back unless committed.
        private readonly Dictionary<Entity, Point3d> opened = new Dictionary<Entity, Point3d>();

        /// <summary>
        /// Ignores the mode, and an unknown id throws KeyNotFoundException here, whereas AutoCAD's
        /// GetObject honours the mode and throws its own runtime exception.
        /// </summary>
        public Entity GetObject(ObjectId id, OpenMode mode)
        {
            Entity entity = Database.Entities[id.Value];
            opened.TryAdd(entity, entity.Position);
            return entity;
        }

        public void Commit()
        {
            opened.Clear();
        }

        public void Dispose()
        {
            foreach (KeyValuePair<Entity, Point3d> pair in opened)
            {
                pair.Key.Position = pair.Value;
            }
        }
    }
}
