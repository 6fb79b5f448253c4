/*
 * A tournament battle scene state that adds nothing to BattleSceneState beyond its constructor.
 */
using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The tournament battle.
    /// </summary>
    public class TournamentSceneState : BattleSceneState
    {
        public TournamentSceneState(string name, SceneMgr mgr)
            : base(name, mgr)
        {
        }
    }
}
