/*
 * Serializable settings record for one object pool; it holds data only, with no behaviour.
 */
using System;
using UnityEngine;
using LuaInterface;
using DG.Tweening;

namespace LuaFramework {
    [Serializable]
    public class PoolInfo
    {
        public string poolName;
        public GameObject prefab;
        public int poolSize;
        public bool fixedSize;
    }
}
