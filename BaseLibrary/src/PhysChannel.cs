namespace BaseLibrary {

    /// <summary>
    /// This class provides the basis for any type of Physical channel such that
    /// higher layers can simply call Send and the transmission method is opaque
    /// to the I/O above.
    /// </summary>
    public abstract class PhysChannel {
        protected System.Threading.Thread CommListenerThread1;

        protected void BaseShutDown() {
            try {
                CommListenerThread1?.Abort();
            } catch (System.Threading.ThreadAbortException) { }
        }

        public virtual void Broadcast(BuildBufferBase bbuf) {
            throw new ExceptionNeedsAnOverrideMethod("m0351", this);
        }
    }
}
