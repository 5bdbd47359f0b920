/*
 * Hosts an ActiveX control in Windows Forms and turns its COM callbacks into .NET events. The
 * control reports window activity, key presses, device connection and disconnection, and incoming
 * call details. AxGCallerID_Component creates the control from the class GUID of
 * GCallerID_ComponentClass. When AxHost asks for an event sink, the component connects an
 * AxGCallerID_ComponentEventMulticaster to the control's IGCallerID_ComponentEvents connection
 * point. Each callback on the multicaster packs its arguments into EventArgs or one of the
 * argument classes below. It then calls the matching internal RaiseOnOn method, which invokes
 * whatever handlers the container attached.
 */
namespace AxGCallerID1C
{
    #region Wrapper class

    public class AxGCallerID_Component : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Holds the connection made in CreateSink. DetachSink disconnects through it, so the
        /// control stops calling the multicaster.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// AxHost picks the ActiveX control to create by this class GUID string, taken from the
        /// interop class rather than written as a literal.
        /// </summary>
        public AxGCallerID_Component() : base(typeof(GCallerID1C.GCallerID_ComponentClass).GUID.ToString())
        {
        }

        public event System.EventHandler OnActivate;
        /// <summary>
        /// The new modifier hides the inherited Control member of the same name, so handlers
        /// attached here run only from the control's callback through RaiseOnOnClick.
        /// </summary>
        public new event System.EventHandler OnClick;
        public event System.EventHandler OnCreate;
        public event System.EventHandler OnDblClick;
        public event System.EventHandler OnDestroy;
        public event System.EventHandler OnDeactivate;
        public new event IGCallerID_ComponentEvents_OnKeyPressEventHandler OnKeyPress;
        public new event System.EventHandler OnPaint;
        public event IGCallerID_ComponentEvents_OnCallerIDEventHandler OnCallerID;
        public event IGCallerID_ComponentEvents_OnDeviceConnectionEventHandler OnDeviceConnection;
        public event IGCallerID_ComponentEvents_OnDeviceDisconnectedEventHandler OnDeviceDisconnected;

        /// <summary>
        /// AxHost calls this when it wants the control's events. The multicaster is registered on
        /// the events interface of the object that GetOcx returns, and the returned cookie is kept
        /// for DetachSink.
        /// </summary>
        protected override void CreateSink()
        {
            cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(GetOcx(), new AxGCallerID_ComponentEventMulticaster(this), typeof(GCallerID1C.IGCallerID_ComponentEvents));
        }

        protected override void DetachSink()
        {
            cookie.Disconnect();
        }

        /// <summary>
        /// Each RaiseOnOn method is the entry point the multicaster calls. The null-conditional
        /// Invoke makes a callback with no subscribers do nothing.
        /// </summary>
        internal void RaiseOnOnActivate(object sender, System.EventArgs e)
        {
            OnActivate?.Invoke(sender, e);
        }

        internal void RaiseOnOnClick(object sender, System.EventArgs e)
        {
            OnClick?.Invoke(sender, e);
        }

        internal void RaiseOnOnCreate(object sender, System.EventArgs e)
        {
            OnCreate?.Invoke(sender, e);
        }

        internal void RaiseOnOnDblClick(object sender, System.EventArgs e)
        {
            OnDblClick?.Invoke(sender, e);
        }

        internal void RaiseOnOnDestroy(object sender, System.EventArgs e)
        {
            OnDestroy?.Invoke(sender, e);
        }

        internal void RaiseOnOnDeactivate(object sender, System.EventArgs e)
        {
            OnDeactivate?.Invoke(sender, e);
        }

        /// <summary>
        /// Every handler receives the same argument object, so a later handler sees a key changed
        /// by an earlier one. The multicaster reads the final value back afterwards.
        /// </summary>
        internal void RaiseOnOnKeyPress(object sender, IGCallerID_ComponentEvents_OnKeyPressEvent e)
        {
            OnKeyPress?.Invoke(sender, e);
        }

        internal void RaiseOnOnPaint(object sender, System.EventArgs e)
        {
            OnPaint?.Invoke(sender, e);
        }

        internal void RaiseOnOnCallerID(object sender, IGCallerID_ComponentEvents_OnCallerIDEvent e)
        {
            OnCallerID?.Invoke(sender, e);
        }

        internal void RaiseOnOnDeviceConnection(object sender, IGCallerID_ComponentEvents_OnDeviceConnectionEvent e)
        {
            OnDeviceConnection?.Invoke(sender, e);
        }

        internal void RaiseOnOnDeviceDisconnected(object sender, IGCallerID_ComponentEvents_OnDeviceDisconnectedEvent e)
        {
            OnDeviceDisconnected?.Invoke(sender, e);
        }
    }

    #endregion

    #region EventMulticaster class

    /// <summary>
    /// 'AxHost.ConnectionPointCookie' raises the events on this object when events are raised by the embedded 
    /// ActiveX control. You must link the events on this object to the event delegates in the container.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxGCallerID_ComponentEventMulticaster : GCallerID1C.IGCallerID_ComponentEvents
    {
        /// <summary>
        /// The wrapper that owns the events. Every callback passes it as sender, so handlers see
        /// the hosted control rather than this object.
        /// </summary>
        private AxGCallerID_Component parent;
        public AxGCallerID_ComponentEventMulticaster(AxGCallerID_Component parent)
        {
            this.parent = parent;
        }
  
        public virtual void OnActivate()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnActivate(parent, e);
        }
  
        public virtual void OnClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnClick(parent, e);
        }
  
        public virtual void OnCreate()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnCreate(parent, e);
        }
  
        public virtual void OnDblClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnDblClick(parent, e);
        }
  
        public virtual void OnDestroy()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnDestroy(parent, e);
        }
  
        public virtual void OnDeactivate()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnDeactivate(parent, e);
        }
  
        /// <summary>
        /// key arrives by reference so handlers can alter it. If the control reports 13 and a
        /// handler sets e.key to 0, the control gets 0 back once all handlers return.
        /// </summary>
        public virtual void OnKeyPress(ref short key)
        {
            IGCallerID_ComponentEvents_OnKeyPressEvent e = new IGCallerID_ComponentEvents_OnKeyPressEvent(key);
            parent.RaiseOnOnKeyPress(parent, e);
            key = e.key;
        }
  
        public virtual void OnPaint()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnPaint(parent, e);
        }
  
        /// <summary>
        /// The six strings pass through unchanged, and no parsing of date, time, line or number
        /// happens here.
        /// </summary>
        public virtual void OnCallerID(string callDate, string callTime, string devSerialNo, string lineNo, string phoneNo, string otherInfo)
        {
            IGCallerID_ComponentEvents_OnCallerIDEvent e = new IGCallerID_ComponentEvents_OnCallerIDEvent(callDate, callTime, devSerialNo, lineNo, phoneNo, otherInfo);
            parent.RaiseOnOnCallerID(parent, e);
        }
  
        /// <summary>
        /// Connection and disconnection both carry only the device serial number. Each has its own
        /// argument class, so handlers use separate delegate types.
        /// </summary>
        public virtual void OnDeviceConnection(string devSerialNo)
        {
            IGCallerID_ComponentEvents_OnDeviceConnectionEvent e = new IGCallerID_ComponentEvents_OnDeviceConnectionEvent(devSerialNo);
            parent.RaiseOnOnDeviceConnection(parent, e);
        }
  
        public virtual void OnDeviceDisconnected(string devSerialNo)
        {
            IGCallerID_ComponentEvents_OnDeviceDisconnectedEvent e = new IGCallerID_ComponentEvents_OnDeviceDisconnectedEvent(devSerialNo);
            parent.RaiseOnOnDeviceDisconnected(parent, e);
        }
    }

    #endregion

    #region Delegate declarations

    /// <summary>
    /// Custom delegates exist only for callbacks that carry data. Callbacks without parameters use
    /// System.EventHandler with a fresh EventArgs.
    /// </summary>
    public delegate void IGCallerID_ComponentEvents_OnCallerIDEventHandler(object sender, IGCallerID_ComponentEvents_OnCallerIDEvent e);

    public delegate void IGCallerID_ComponentEvents_OnDeviceConnectionEventHandler(object sender, IGCallerID_ComponentEvents_OnDeviceConnectionEvent e);

    public delegate void IGCallerID_ComponentEvents_OnDeviceDisconnectedEventHandler(object sender, IGCallerID_ComponentEvents_OnDeviceDisconnectedEvent e);

    public delegate void IGCallerID_ComponentEvents_OnKeyPressEventHandler(object sender, IGCallerID_ComponentEvents_OnKeyPressEvent e);

    #endregion

    #region Event argument classes

    /// <summary>
    /// The argument classes are plain holders with public fields and do not derive from EventArgs.
    /// </summary>
    public class IGCallerID_ComponentEvents_OnKeyPressEvent
    {
        /// <summary>
        /// Writable because the multicaster copies its value back into the control's ref parameter
        /// after the handlers run.
        /// </summary>
        public short key;

        public IGCallerID_ComponentEvents_OnKeyPressEvent(short key)
        {
            this.key = key;
        }
    }

    /// <summary>
    /// Fields mirror the OnCallerID parameters in order and keep whatever strings the control sent,
    /// null included.
    /// </summary>
    public class IGCallerID_ComponentEvents_OnCallerIDEvent
    {
        public string callDate;
        public string callTime;
        public string devSerialNo;
        public string lineNo;
        public string phoneNo;
        public string otherInfo;

        public IGCallerID_ComponentEvents_OnCallerIDEvent(string callDate, string callTime, string devSerialNo, string lineNo, string phoneNo, string otherInfo)
        {
            this.callDate = callDate;
            this.callTime = callTime;
            this.devSerialNo = devSerialNo;
            this.lineNo = lineNo;
            this.phoneNo = phoneNo;
            this.otherInfo = otherInfo;
        }
    }

    public class IGCallerID_ComponentEvents_OnDeviceConnectionEvent
    {
        /// <summary>
        /// Set once from the callback argument and never read by the wrapper itself.
        /// </summary>
        public string devSerialNo;

        public IGCallerID_ComponentEvents_OnDeviceConnectionEvent(string devSerialNo)
        {
            this.devSerialNo = devSerialNo;
        }
    }

    public class IGCallerID_ComponentEvents_OnDeviceDisconnectedEvent
    {
        public string devSerialNo;

        public IGCallerID_ComponentEvents_OnDeviceDisconnectedEvent(string devSerialNo)
        {
            this.devSerialNo = devSerialNo;
        }
    }

    #endregion
}
