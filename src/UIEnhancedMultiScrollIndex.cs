/*
 * Holds an index and an active flag as plain state that other code reads and sets. Neither
 * property checks or reacts to the value it is given.
 */
using System;
using UnityEngine;

/// <summary>
/// 多屏滚动组件
/// </summary>
public class UIEnhancedMultiScrollIndex : MonoBehaviour
{

    private int _index = 0;

    private bool _isActive = false;

    /// <summary>
    /// 索引值
    /// </summary>
    public int Index
    {
        get
        {
            return _index;
        }

        set
        {
            _index = value;
        }
    }

    /// <summary>
    /// 是否活动
    /// </summary>
    public bool IsActive
    {
        get
        {
            return _isActive;
        }

        set
        {
            _isActive = value;
        }
    }
}
