/*
 * Describes one shelf placement: the module, parent and anchor to place it under, its target local
 * position and rotation, props to disable or move, and optional delegates used around spawning.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MoreShopItems
{
    internal class ShelfSpawnConfig
    {
        /// <summary>
        /// This is the key matched against the config name carried in the spawn event; if no config
        /// matches, the receiving client does not place the shelf.
        /// </summary>
        public string       Name;
        public string       ModuleName;
        public string       ParentPath;
        public string       AnchorPath;
        public Vector3      TargetLocalPos;
        public Vector3      TargetRotEuler;
        public bool         OffsetRelativeToParent = true;
        public bool         RotateRelativeToParent = true;
        public string[]     PropsToDisable;
        public string[]     PartialPropsToDisable;
        public Dictionary<string, Vector3> PropsToMove;

        // Named delegates
        public Func<GameObject, bool>                               CanSpawn;
        public Func<GameObject, Transform, Transform>               FindAnchor;
        public Func<Transform, Transform, Vector3>                  GetSpawnPos;
        public Action<GameObject, Transform, Transform, GameObject> AfterSpawn;
        public string                                               NetworkPlaceholderOverride;
    }
}
