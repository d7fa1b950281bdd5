// B7: quest actions (highlight the building of an item and centre the camera on it), camera actions (zoom to a
// point and back) and decoration nodes (the spots of an object filled with their node prefabs).
using System.Collections.Generic;
using System.Reflection;
using Belsavel.Actions;
using Belsavel.CameraTools;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.DecorationNodes;
using Belsavel.QuestActions;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.CellBoard
{
    /// <summary>
    /// Concrete list type whose Instance the third test loads from the context and TestNodeData
    /// reads node messages from.
    /// </summary>
    public class TestNodeList : DecorationNodeList<IDecorationNodeMessage, TestNodeList> { }

    // The game's decoration node data: the node lists of the game context and the user's own choices.
    public class TestNodeData : IDecorationNodeDataSource, IUserDefinedNodesDataSource
    {
        /// <summary>
        /// User-chosen node id for each user-defined node index: an index without an entry yields
        /// null, and a new choice overwrites the old one, which the last test checks after
        /// SetUserDefinedNodeAtIndex.
        /// </summary>
        public readonly Dictionary<int, int> Chosen = new Dictionary<int, int>();
        public IDecorationNodeMessage GetDecorationNodeMessageForNodeId(int nodeId) { return TestNodeList.Instance.GetDecorationNodeMessageByNodeId(nodeId); }
        public int? GetRandomNodeIdForNodeType(string nodeType, ulong? randomSeed) { return DecorationNodeTypeList.Instance.GetRandomNodeIdForNodeType(nodeType, randomSeed); }
        public int? GetNodeIdForUserDefinedNodeAtIndex(int nodeIndex) { int id; return Chosen.TryGetValue(nodeIndex, out id) ? id : (int?)null; }
        public void SetNodeIdForUserDefinedNodeAtIndex(int nodeIndex, int nodeId) { Chosen[nodeIndex] = nodeId; }
    }

    public class ActionJobTests : BoardTestBase
    {
        private CameraController _camera;
        private CameraInputHandler _ground;

        // The board camera as the scene holds it: looking down at 45 degrees over a ground collider, starting in
        // its animate-to state, with a centring state wired to the ground's input handler.
        private void MakeCamera()
        {
            var ground = new GameObject("CameraGround");
            // A flat 100 by 100 collider at height 0; LookAtPoint casts onto it through the
            // handler.
            ground.AddComponent<BoxCollider>().size = new Vector3(100, 0, 100);
            CameraInputHandler input = _ground = ground.AddComponent<CameraInputHandler>();

            var cameraObject = new GameObject("Camera");
            // Built inactive, so its components are enabled only after StartingState and both
            // handler links below are set.
            cameraObject.SetActive(false);
            // The tag lets Camera.main find this camera for LookAtPoint and the zoom asserts.
            cameraObject.tag = "MainCamera";
            cameraObject.AddComponent<Camera>();
            cameraObject.transform.position = new Vector3(5, 10, -5);
            // Looking 45 degrees down from (5, 10, -5), the view centre meets the ground at (5, 0,
            // 5).
            cameraObject.transform.rotation = Quaternion.Euler(45, 0, 0);
            _camera = cameraObject.AddComponent<CameraController>();
            _camera.StartingState = cameraObject.AddComponent<CameraStateAnimateTo>();
            CameraStateCenter center = cameraObject.AddComponent<CameraStateCenter>();
            // The centring state's handler field is private, so it is set by reflection.
            typeof(CameraStateCenter).GetField("_cameraInputHandler", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(center, input);
            input._cameraController = _camera;
            cameraObject.SetActive(true);
            // One frame runs so the newly enabled camera starts before a test acts.
            PlayerLoop.RunFrame();
        }

        // Where the camera's view centre meets the ground.
        private Vector3 LookAtPoint()
        {
            Vector3 point;
            Assert.True(_ground.Raycast(Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out point));
            return point;
        }

        [Fact]
        public void QuestActionHighlightsTheItemsBuildingAndCentresTheCameraOnIt()
        {
            BootBoard();
            MakeCamera();
            var action = new HighLightItemQuestAction();

            // The action fails without an item argument and for Statue; House succeeds, so the
            // asserts below follow the house.
            Assert.False(action.Perform(new[] { "highLightItem" }));
            Assert.False(action.Perform(new[] { "highLightItem", Statue.ToString() }));
            Assert.True(action.Perform(new[] { "highLightItem", House.ToString() }));

            // Cell 1 is taken as the house's cell.
            Cell house = CellRegistry.Instance.GetCellById(1);
            Assert.NotNull(house.GetComponent<BouncingArrowBehaviour>());
            Assert.Equal(CameraStateBehaviour.CameraState.CenterPosition, _camera.GetCurrentState().StateID);
            // The centring state must give way to the animate-to state within 120 frames, after
            // which the view centre sits over the house to 2 decimal places in x and z.
            Assert.True(PlayerLoop.RunUntil(() => _camera.GetCurrentState().StateID == CameraStateBehaviour.CameraState.AnimateToPosition, 120));
            Vector3 lookAt = LookAtPoint();
            Assert.Equal(0f, Vector2.Distance(new Vector2(house.transform.position.x, house.transform.position.z), new Vector2(lookAt.x, lookAt.z)), 2);
        }

        [Fact]
        public void CameraZoomsToAPointAndBack()
        {
            MakeCamera();
            Vector3 start = _camera.transform.position;
            bool finished = false, undone = false;
            // The events are static, so the handlers are kept to be removed in finally and cannot
            // fire in other tests.
            System.Action onFinished = () => finished = true, onUndone = () => undone = true;
            GameActionZoomToPosition.CameraZoomedToPositionFinished += onFinished;
            GameActionZoomToPosition.CameraUndoZoomedToPositionFinished += onUndone;
            try
            {
                var zoom = new GameActionZoomToTransform(new Vector3(3, 0, 3), 4f);
                zoom.Execute();
                Assert.True(PlayerLoop.RunUntil(() => finished, 120));
                // The camera ends 4 units back along its view from (3, 0, 3); still at 45 degrees,
                // that is about (3, 2.83, 0.17).
                Assert.Equal(0f, Vector3.Distance(new Vector3(3, 0, 3) - Camera.main.transform.forward * 4f, _camera.transform.position), 3);

                zoom.Undo();
                Assert.True(PlayerLoop.RunUntil(() => undone, 120));
                // Undo brings the camera back to where it started, to 3 decimals, and back in its
                // starting state.
                Assert.Equal(0f, Vector3.Distance(start, _camera.transform.position), 3);
                Assert.Same(_camera.GetStartingState(), _camera.GetCurrentState());
            }
            finally
            {
                GameActionZoomToPosition.CameraZoomedToPositionFinished -= onFinished;
                GameActionZoomToPosition.CameraUndoZoomedToPositionFinished -= onUndone;
            }
        }

        [Fact]
        public void DecorationNodesAreFilledFromTheirSpots()
        {
            // Both lists are bound to context keys whose messages are put into GameData before
            // BootBoard runs.
            TestNodeList.Instance.InitGameContextModel(Context, "DecorationNodes", Belsavel.Core.GameContext.CacheDataType.System);
            DecorationNodeTypeList.Instance.InitGameContextModel(Context, "DecorationNodeTypes", Belsavel.Core.GameContext.CacheDataType.System);
            var nodes = new DecorationNodeListMessage();
            string[] prefabs = { "rock", "oak", "tulip", "rose" };
            for (int i = 0; i < prefabs.Length; i++)
            {
                // Node ids 5, 6, 7 and 8 name rock, oak, tulip and rose, and each prefab name is
                // added to the pool twice.
                nodes.data[5 + i] = new DecorationNodeMessage { nodeId = 5 + i, prefabName = prefabs[i] };
                ObjectPool.Instance.AddObject(new GameObject(prefabs[i]), prefabs[i], 2);
                ObjectPool.Instance.AddObject(new GameObject(prefabs[i]), prefabs[i], 2);
            }
            var types = new DecorationNodeTypeListMessage();
            // The tree type has node 6 as its only entry, so any random pick for tree gives oak
            // whatever its weight; flower has no type entry here.
            types.data["tree"] = new DecorationNodeTypeMessage { _decorationNodeTypeEntries = new List<DecorationNodeTypeEntryMessage> { new DecorationNodeTypeEntryMessage { nodeId = 6, weight = 3 } } };
            GameData["DecorationNodes"] = nodes;
            GameData["DecorationNodeTypes"] = types;
            BootBoard();

            var target = new GameObject("Garden");
            // The spots name an exact id, a type, and a type with user-defined index 0; the last
            // has no decoration_node prefix.
            string[] spots = { "decoration_node:exact:5", "decoration_node:type:tree", "decoration_node:type:flower:userdefined:0", "not_a_node" };
            foreach (string spot in spots)
            {
                new GameObject(spot).transform.SetParent(target.transform, false);
            }
            var data = new TestNodeData();
            data.Chosen[0] = 7;
            // The same object serves as both data sources.
            var config = new DecorationNodesLoader.DecorationNodesLoaderConfig(target, null, data, data);
            var loader = new DecorationNodesLoader(config, target.AddComponent<PrefabLoader>());
            bool loaded = false;
            // loaded is asserted right after, so the callback has run before GenerateNodes
            // returns.
            loader.GenerateNodes(() => loaded = true);

            Assert.True(loaded);
            // Exact spots are listed under EXACT; user index 0 maps to node 7 through Chosen,
            // giving tulip under flower.
            Assert.Equal("rock", loader.NodesByNodeType["EXACT"][0].name);
            Assert.Equal("oak", loader.NodesByNodeType["tree"][0].name);
            Assert.Equal("tulip", loader.NodesByNodeType["flower"][0].name);
            // Each node is placed under its spot object.
            Assert.Same(target.transform.Find("decoration_node:type:tree"), loader.NodesByNodeType["tree"][0].transform.parent);

            // Choosing node 8 for index 0 swaps the flower node for rose and writes the choice
            // back to the data source.
            loader.SetUserDefinedNodeAtIndex(0, 8);
            Assert.Equal("rose", loader.NodesByNodeType["flower"][0].name);
            Assert.Equal(8, data.Chosen[0]);
        }
    }
}
