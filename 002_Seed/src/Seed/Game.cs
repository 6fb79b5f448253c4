/*
 * Holds one instance of each manager, created with the Game object and reached elsewhere through
 * App.game, so a new Game starts with fresh managers.
 */
using System;

namespace Seed
{
    /// <summary>
    /// The managers of one running game, reached through App.game.
    /// </summary>
    public class Game
    {
        public DataBaseMgr dataBaseMgr = new DataBaseMgr();
        public MultiLangMgr multiLangMgr = new MultiLangMgr();
        public ResMgr resMgr = new ResMgr();
        public GUIMgr guiMgr = new GUIMgr();
        public GuideMgr guideMgr = new GuideMgr();
        public InputMgr inputMgr = new InputMgr();
        public LocalUserData localUserData = new LocalUserData();
        public SceneMgr sceneMgr = new SceneMgr();
        public SimulationMgr simulationMgr = new SimulationMgr();
        public TimeMgr timeMgr = new TimeMgr();
    }
}
