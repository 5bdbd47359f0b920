/*
 * Tests that calls made through the control's event interface reach the matching wrapper events
 * with their data and sender intact. Each test subscribes handlers that record into the shared
 * list, RaiseAll fires every interface event once, and the assertions compare the recorded order
 * and the returned key.
 */
namespace AxGCallerID1C.Tests
{
    public class WrapperTests
    {
        private readonly AxGCallerID_Component wrapper = new AxGCallerID_Component();
        private readonly System.Collections.Generic.List<string> seen = new System.Collections.Generic.List<string>();

        private short RaiseAll()
        {
            short key = 65;
            GCallerID1C.IGCallerID_ComponentEvents control = new AxGCallerID_ComponentEventMulticaster(wrapper);
            control.OnActivate();
            control.OnClick();
            control.OnCreate();
            control.OnDblClick();
            control.OnDestroy();
            control.OnDeactivate();
            control.OnPaint();
            control.OnKeyPress(ref key);
            control.OnCallerID("d", "t", "s", "l", "p", "o");
            control.OnDeviceConnection("A");
            control.OnDeviceDisconnected("B");
            // The key is returned after the ref call so tests can see whether a handler changed
            // it.
            return key;
        }

        [Xunit.Fact]
        public void DataEventsReachTheirHandlersUnchanged()
        {
            wrapper.OnCallerID += (s, e) => seen.Add((s == wrapper) + e.callDate + e.callTime + e.devSerialNo + e.lineNo + e.phoneNo + e.otherInfo);
            wrapper.OnDeviceConnection += (s, e) => seen.Add("+" + e.devSerialNo);
            wrapper.OnDeviceDisconnected += (s, e) => seen.Add("-" + e.devSerialNo);
            // Clearing e.key checks that the change flows back through the ref parameter, so
            // RaiseAll returns 0.
            wrapper.OnKeyPress += (s, e) => { seen.Add("key" + e.key); e.key = 0; };
            Xunit.Assert.Equal(0, RaiseAll());
            // The order follows RaiseAll, where the key press fires before caller ID; "True"
            // confirms the sender is the wrapper.
            Xunit.Assert.Equal(new[] { "key65", "Truedtslpo", "+A", "-B" }, seen);
        }

        [Xunit.Fact]
        public void EventsWithoutDataReachOnlyTheirOwnHandler()
        {
            string[] names = { "Activate", "Click", "Create", "DblClick", "Destroy", "Deactivate", "Paint" };
            foreach (string name in names)
            {
                // A handler firing for the wrong event would add an extra entry, and a wrong
                // sender would add "?", so the order check catches both.
                typeof(AxGCallerID_Component).GetEvent("On" + name).AddEventHandler(wrapper, new System.EventHandler((s, e) => seen.Add(s == wrapper ? name : "?")));
            }
            RaiseAll();
            Xunit.Assert.Equal(names, seen);
        }

        [Xunit.Fact]
        public void NoHandlerLinkedLeavesTheKey()
        {
            // With no handler subscribed, the key keeps its starting value of 65.
            Xunit.Assert.Equal(65, RaiseAll());
        }
    }
}
