/*
 * Level-editor tile slot that shows its type and its DontFill and DontSpread flags as named child
 * marker objects. The markers are built from prefabs in Resources that are loaded lazily and
 * shared by all slots. Setting SlotType destroys the old markers and adds the one for the new
 * type; Normal, and any type without a prefab, gets none. Turning either flag on forces the slot
 * to Normal, pools any tile it holds and adds that flag's marker, while a non-Normal type clears
 * both flags. The fixed child names are how DestroySlotChildren and the flag setters find the
 * markers again.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Puzzle;
using UnityEngine;

namespace Belsavel.GameEditor
{
    public class EditorTileSlot : TileSlot
    {
        private static Transform _dontFillPrefab;

        private static readonly string _dontFillName = "DontFill";

        private static Transform _dontSpreadPrefab;

        private static readonly string _dontSpreadName = "DontSpread";

        private static readonly string _blockedName = "Blocked";

        private static readonly string _holeName = "Hole";

        private static readonly string _spawnName = "Spawn";

        private static readonly string _gopherName = "GopherEditor";

        /// <summary>
        /// Only Blocked, Hole, Spawn and Gopher have marker prefabs.
        /// </summary>
        private static Dictionary<Type, Transform> _typeToPrefabDictionary;

        [SerializeField]
        private bool _dontFill;

        [SerializeField]
        private bool _dontSpread;

        public static Transform DontFillPrefab
        {
            get
            {
                if (_dontFillPrefab == null)
                {
                    // Loaded on first use and then cached for every slot.
                    _dontFillPrefab = Resources.Load<Transform>("LevelEditor/SlotPrefabs/DontFill");
                }

                return _dontFillPrefab;
            }
        }

        public static Transform DontSpreadPrefab
        {
            get
            {
                if (_dontSpreadPrefab == null)
                {
                    _dontSpreadPrefab = Resources.Load<Transform>("LevelEditor/SlotPrefabs/DontSpread");
                }

                return _dontSpreadPrefab;
            }
        }

        public static Dictionary<Type, Transform> TypeToPrefabDictionary
        {
            get
            {
                if (_typeToPrefabDictionary == null)
                {
                    _typeToPrefabDictionary = new Dictionary<Type, Transform>();
                    _typeToPrefabDictionary.Add(Type.Blocked, Resources.Load<Transform>("LevelEditor/SlotPrefabs/Blocked"));
                    _typeToPrefabDictionary.Add(Type.Hole, Resources.Load<Transform>("LevelEditor/SlotPrefabs/Hole"));
                    _typeToPrefabDictionary.Add(Type.Spawn, Resources.Load<Transform>("LevelEditor/SlotPrefabs/Spawn"));
                    _typeToPrefabDictionary.Add(Type.Gopher, Resources.Load<Transform>("LevelEditor/SlotPrefabs/GopherEditor"));
                }

                return _typeToPrefabDictionary;
            }
        }

        public override Type SlotType
        {
            get { return _slotType; }
            set
            {
                // Setting the same type again keeps the existing markers, flag markers included.
                if (_slotType == value)
                {
                    return;
                }

                _slotType = value;
                // Also removes the DontFill and DontSpread markers; their flags stay set only when
                // the new type is Normal.
                DestroySlotChildren();
                if (_slotType != Type.Normal)
                {
                    _dontFill = false;
                    _dontSpread = false;
                }
                // A missing key gives null, so Normal gets no marker.
                TypeToPrefabDictionary.TryGetValue(_slotType, out var prefab);
                if (!(prefab == null))
                {
                    // The child is renamed to its fixed name, replacing the "(Clone)" name that
                    // Instantiate gives, so Find can locate it later.
                    Transform transform = Object.Instantiate(prefab);
                    switch (_slotType)
                    {
                        case Type.Blocked:
                            transform.name = _blockedName;
                            break;
                        case Type.Hole:
                            transform.name = _holeName;
                            break;
                        case Type.Spawn:
                            transform.name = _spawnName;
                            break;
                        case Type.Gopher:
                            transform.name = _gopherName;
                            break;
                    }

                    // Keeps the prefab's local offset relative to the slot.
                    transform.SetParent(base.transform, worldPositionStays: false);
                }
            }
        }

        public bool DontFill
        {
            get
            {
                return _dontFill;
            }
            set
            {
                if (_dontFill == value)
                {
                    return;
                }

                // The flag is set before SlotType becomes Normal. Because the Normal case leaves
                // the flags alone, the flag stays true.
                _dontFill = value;
                if (_dontFill)
                {
                    SlotType = Type.Normal;
                    if (HasTile())
                    {
                        // A no-fill slot holds no tile, so the current tile is pooled or
                        // destroyed.
                        TileObject.tileBehaviour.DestroyOrAddToObjectPool();
                        TileObject = null;
                    }

                    if (DontFillPrefab != null)
                    {
                        Transform transform = Object.Instantiate(DontFillPrefab);
                        transform.name = _dontFillName;
                        transform.SetParent(base.transform, worldPositionStays: false);
                    }

                    return;
                }

                // Turning the flag off removes only the marker; the type and the tile are left as
                // they are.
                Transform dontFillChild = base.transform.Find(_dontFillName);
                if (dontFillChild != null)
                {
                    Object.Destroy(dontFillChild.gameObject);
                }
            }
        }

        public override bool DontSpread
        {
            get
            {
                return _dontSpread;
            }
            set
            {
                if (_dontSpread == value)
                {
                    return;
                }

                _dontSpread = value;
                if (_dontSpread)
                {
                    SlotType = Type.Normal;
                    if (HasTile())
                    {
                        TileObject.tileBehaviour.DestroyOrAddToObjectPool();
                        TileObject = null;
                    }

                    if (DontSpreadPrefab != null)
                    {
                        Transform transform = Object.Instantiate(DontSpreadPrefab);
                        transform.name = _dontSpreadName;
                        transform.SetParent(base.transform, worldPositionStays: false);
                    }

                    return;
                }

                Transform dontSpreadChild = base.transform.Find(_dontSpreadName);
                if (dontSpreadChild != null)
                {
                    Object.Destroy(dontSpreadChild.gameObject);
                }
            }
        }

        public void EditorReset(IPuzzleBoard board)
        {
            DestroyProperties(board);
            // Destroys every child, marker or not, counting down from the end; Destroy takes
            // effect at the end of the frame.
            int childCount = base.transform.childCount;
            for (int i = childCount - 1; i >= 0; i--)
            {
                Object.Destroy(base.transform.GetChild(i).gameObject);
            }

            // Each setter returns early when its value is unchanged, so these lines only undo what
            // differs from a normal, empty, unflagged slot.
            SlotType = Type.Normal;
            TileObject = null;
            DontFill = false;
            DontSpread = false;
        }

        public void MakeNormalSlot()
        {
            SlotType = Type.Normal;
            DontFill = false;
            DontSpread = false;
            if (HasTile())
            {
                TileObject.tileBehaviour.DestroyOrAddToObjectPool();
                TileObject = null;
            }
        }

        public void DestroySlotChildren()
        {
            string[] childNames = new string[6] { _blockedName, _holeName, _spawnName, _gopherName, _dontFillName, _dontSpreadName };
            for (int i = 0; i < childNames.Length; i++)
            {
                // Find matches direct children by exact name and returns at most one child per
                // name.
                Transform transform = base.transform.Find(childNames[i]);
                if (transform != null)
                {
                    Object.Destroy(transform.gameObject);
                }
            }
        }

        public void DestroyProperties(IPuzzleBoard board)
        {
            // Keys are copied first because removing entries from the dictionary while enumerating
            // it would throw.
            List<TileSlotPropertyType> list = new List<TileSlotPropertyType>();
            foreach (KeyValuePair<TileSlotPropertyType, TileSlotProperty> property in properties)
            {
                list.Add(property.Key);
            }

            foreach (TileSlotPropertyType item in list)
            {
                TileSlotProperty tileSlotProperty = properties[item];
                Object.Destroy(tileSlotProperty.gameObject);
                properties.Remove(item);
            }
        }
    }
}
