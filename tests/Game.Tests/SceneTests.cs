/*
 * Checks scene switching and player movement by driving the real game loop. The tests cover
 * reaching the main city after the start, moving from there to the ranking scene with a menu
 * click, the order of hook calls when one scene replaces another, and moving and stopping a player
 * through ActorAction. Each test calls TestHost.Start first, so the scene manager and object
 * container begin empty.
 */
using System.Collections.Generic;
using Seed;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SceneTests
    {
        /// <summary>
        /// Passes App.game.sceneMgr to its base, so TestHost.Start must have run before one is
        /// constructed.
        /// </summary>
        class RecordingState : SceneState
        {
            /// <summary>
            /// The list is handed in rather than created, so two states append to one list and it
            /// records their interleaving.
            /// </summary>
            public readonly List<string> Calls;

            public RecordingState(string name, List<string> calls)
                : base(name, App.game.sceneMgr)
            {
                Calls = calls;
            }

            protected override void PreloadRes() { Calls.Add(sceneName + ".PreloadRes"); }
            public override void RegisterRes() { Calls.Add(sceneName + ".RegisterRes"); }
            public override void Start() { Calls.Add(sceneName + ".Start"); }
            public override void LoadingFinish() { Calls.Add(sceneName + ".LoadingFinish"); }
            public override void Update() { Calls.Add(sceneName + ".Update"); }
            public override void UnRegisterRes() { Calls.Add(sceneName + ".UnRegisterRes"); }
        }

        [Fact]
        public void TheStartEntersTheMainCity()
        {
            TestHost.Start();
            // The assertions below expect two frames to be enough to finish loading the main city.
            Player.Program.RunFrames(2);

            Assert.IsType<NpcSceneState>(App.game.sceneMgr.State);
            Assert.Contains("Log: load scene maincity", TestHost.Logged);
            Assert.NotNull(MainCityFunc.Instance);

            // The rank button is found by its hierarchy path. Two more frames give the scene
            // manager time to switch to RankSceneState.
            Player.Program.Click(UnityEngine.GameObject.Find("MainCityFunc/menu/rank"), null);
            Player.Program.RunFrames(2);

            Assert.IsType<RankSceneState>(App.game.sceneMgr.State);
            Assert.NotNull(App.game.guiMgr.getFrame("RankingUI"));
        }

        [Fact]
        public void EnteringASceneReleasesTheOldOneThenLoadsAndStartsTheNewOne()
        {
            TestHost.Start();
            var calls = new List<string>();
            // Both scenes are entered before any frame runs. The expected list requires a's load
            // hooks to run inside enterScene and a.UnRegisterRes to come before any of b's hooks.
            // Only b may receive the one Update.
            App.game.sceneMgr.enterScene(new RecordingState("a", calls));
            App.game.sceneMgr.enterScene(new RecordingState("b", calls));
            App.Instance.Update();

            Assert.Equal(new[] {
                "a.PreloadRes", "a.RegisterRes", "a.Start", "a.LoadingFinish",
                "a.UnRegisterRes",
                "b.PreloadRes", "b.RegisterRes", "b.Start", "b.LoadingFinish",
                "b.Update" }, calls);
            Assert.Equal("b", App.game.sceneMgr.State.sceneName);
        }

        [Fact]
        public void ActorActionsMoveAndStopThePlayer()
        {
            TestHost.Start();
            // Id 7 links the player object, the container entry and the ActorAction calls.
            Model model = ModelFact.CreateSingleModel("ch_pc_hou_base");
            var player = new PlayerObject(7, 0, 1, model);
            ObjectContainer.AddPlayerObject(7, player);

            ActorAction.Move(7, new Vector3(0f, 0f, 1f), false, false);
            // Move with the vector (0, 0, 1) must switch the player to state id 2.
            Assert.Equal(2, player.GetCurrentStateId());

            // StopMove must set state id 1 and place the model's transform exactly at the given
            // position.
            ActorAction.StopMove(7, new Vector3(1f, 0f, 2f), player.Rotation);
            Assert.Equal(1, player.GetCurrentStateId());
            Assert.Equal(new Vector3(1f, 0f, 2f), model.baseModel.transform.position);

            ObjectContainer.DestroyAllPlayers();
            Assert.Null(ObjectContainer.GetPlayerObject(7));
        }
    }
}
