using UnityEngine;
using System;

public class Unit : Nullable
{
    private long m_hp;
    private UnitData m_unitData;

    // Property =============================
    public long HP { get { return m_hp; } }
    public long CurrentHP { get; protected set; }


    public UnitData UnitData { get { return m_unitData; } }

    // Method ===============================
    public Unit(UnitData unitData)
    {
        m_unitData = unitData;
        ResetInstance();
    }

    /// <summary>
    /// 인스턴스 초기화
    /// </summary>
    public void ResetInstance()
    {
        if (m_unitData)
        {
            // Without unit data HP and CurrentHP keep their current values, which are 0 in a new instance.
            m_hp = m_unitData.HP;
            CurrentHP = m_unitData.HP;
        }
    }

    public void AddHP(long v, System.Action DeathCallback)
    {
        // Negative v deals damage; no upper or lower clamp is applied.
        CurrentHP += v;

        // Fires on every call while HP is at or below zero, not just the first time it drops
        // there.
        if (DeathCallback != null && 0 >= CurrentHP)
        {
            DeathCallback();
        }
    }
}
