/*
 * Base for handlers that keep one delegate at a time. Register stores it and calls RegisterImpl,
 * the unregister calls clear it and call UnregisterImpl, and GetDelegate hands it to the message
 * proxy.
 */
using System;
using System.IO.Ports;

namespace VelleVan
{
    public abstract class SiCAPIMessageHandlerImpl : SiCAPIMessageHandlerBase
    {
        //*******************************************************

        private Delegate _delegate = null;
        /// <summary>
        /// A null delegate returns false without registering, and a second delegate while one is
        /// stored throws ArgumentException.
        /// </summary>
        public override bool Register(Delegate theDelegate)
        {
            // check parameter
            if (theDelegate == null)
            {
                return false;
            }

            if (_delegate != null)
            {
                throw new ArgumentException(string.Format("{0} has allready a handler", this.GetType()));
            }

            _delegate = theDelegate;
            return RegisterImpl();
        }
        /// <summary>
        /// The argument is not compared: any call clears the stored delegate.
        /// </summary>
        public override void Unregister(Delegate theDelegate)
        {
            _delegate = null;
            UnregisterImpl();
        }
        public override void UnregisterAll()
        {
            _delegate = null;
            UnregisterImpl();
        }
        public override Delegate GetDelegate()
        {
            return _delegate;
        }
        
        public SiCAPIMessageHandlerImpl()
        {
            

        }

    } // end Class
}// end namespace
