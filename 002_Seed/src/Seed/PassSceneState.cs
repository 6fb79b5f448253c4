using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The cross-gate (pass) battle.
    /// </summary>
    public class PassSceneState : BattleSceneState
    {
        public PassSceneState(string name, SceneMgr mgr)
            : base(name, mgr)
        {
        }
    }
}
