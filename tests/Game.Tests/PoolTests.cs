/*
 * Runs the PoolTest scene twice: through the host program on typed commands, checking its printed
 * lines, and booted in-process, where a trigger message must deactivate the pooled object without
 * destroying it.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PoolTests
    {
        [Fact]
        public void ThePoolTestSceneLogsItsLayersAndIgnoresItsKeys()
        {
            string output = Session.Host(Session.Prefs(), null, "scene PoolTest", "wait 0.1", "key Space", "key Return", "show TestObject");
            Assert.Contains("256\n8\nUnityEngine.LayerMask\n", output);
            Assert.EndsWith("TestObject\nbye\n", output);
        }

        [Fact]
        public void ATriggerContactReturnsThePooledObjectInsteadOfDestroyingIt()
        {
            Session.Boot();
            Session.Scene("PoolTest");
            Engine.Frame();
            Assert.Equal(GameObject.Find("TestPanel").GetComponent<TestPanel>(), TestPanel.instance);
            GameObject pooled = GameObject.Find("TestObject");
            pooled.SendMessage("OnTriggerEnter", new GameObject("Bullet").AddComponent<BoxCollider>());
            Engine.Frame();
            Assert.False(pooled.activeSelf);
            // A UnityEngine object converts to false once destroyed, so this passes only while the
            // object still exists.
            Assert.True(pooled);
        }
    }
}
