/*
 * Lazily created singleton that maps entity IDs to BaseGameEntity instances so other code can look
 * an entity up by ID. An entity's ID must be set before RegisterEntity, because its current ID
 * becomes the key. Changing the ID afterwards leaves the entity under its old key, and
 * RemoveEntity then looks up the new one.
 */
using UnityEngine;
using System.Collections.Generic;

public class EntityManager
{
        private IDictionary<long, BaseGameEntity> mEntityMap;

        private static EntityManager msInstance;

        private EntityManager()
        {
                mEntityMap = new Dictionary<long, BaseGameEntity>();
        }

        public static EntityManager Instance
        {
                get
                {
                        if (msInstance == null)
                                msInstance = new EntityManager();

                        return msInstance;
                }
        }

        public void RegisterEntity(BaseGameEntity newEntity)
        {
                // For a duplicate ID the newer entity replaces the old one after a warning.
                if (mEntityMap.ContainsKey(newEntity.ID))
                {
                        Debug.LogWarning("newEntity.ID already exist in entity map : " + newEntity.ID);

                        mEntityMap.Remove(newEntity.ID);
                }

                mEntityMap.Add(newEntity.ID, newEntity);
        }

        public void RemoveEntity(BaseGameEntity pEntity)
        {
                mEntityMap.Remove(pEntity.ID);
        }

        public BaseGameEntity GetEntityFromID(long id)
        {
                BaseGameEntity retEntity = null;

                // An unknown ID logs an error and returns null, so callers must check for null.
                if (!mEntityMap.TryGetValue(id, out retEntity))
                {
                        Debug.LogError("id " + id + " is not exit in mEntityMap !");
                }

                return retEntity;
        }

        public void Reset()
        {
                mEntityMap.Clear();
        }
}
