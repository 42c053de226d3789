using System;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Threading;

namespace wifiProtSL.Misc
{
    /// <summary>
    /// This class acts as a proxy to wifiProtSvc.
    /// Since wifiProtSL cannot call the web service directly it creates a local connection via a socket and sends it the
    /// messages it would want to send to the web service.
    /// </summary>
    public class wifiProtSvcProxy
    {
        /// <summary>
        /// Size of the one reusable receive buffer. A single completion delivers at most this many
        /// bytes, so a longer reply is put together over several receives.
        /// </summary>
        protected const int bufferSize = 524288;           // 512 * 1024
        /// <summary>
        /// The wifiProtSvc proxy uses the 2552 port number because that happens to be the port on the server VM being used to run the service.
        /// in development since wifiProtSvc and wifiProtSL are separate VS projects it is easier to setup a second local instance of wifiProtSvc
        /// that can listen for messages on another port. This property provides that ability.
        /// Note, for remote connection the local host instance will proxy and post the messages to the remote computer. But for local connection
        /// there is not an additional instance of wifiProtSvc to act in that capacity. This solution works for now because both remote and
        /// local deployments are using the same port 2552. 
        /// </summary>
        protected int port;
        /// <summary>
        /// Each class in this family keeps its own static instance. The lock, events, socket and
        /// receive state are instance fields, so every instance has its own connection and lock.
        /// </summary>
        public static wifiProtSvcProxy Instance { get { return instance; } }
        private static wifiProtSvcProxy instance = new wifiProtSvcProxy(2552);
        /// <summary>
        /// Guards the socket and all state one command's round trip uses. Execute holds it for the
        /// whole send and wait, so each instance has only one command in flight. Monitor locks are
        /// reentrant, so Execute can call IsConnected and Connect while holding it.
        /// </summary>
        protected object protectConnection = new Object();
        /// <summary>
        /// Set once a full reply is assembled or the send or receive fails. Execute waits on it
        /// with no timeout.
        /// </summary>
        protected ManualResetEvent resultReceivedEvent = new ManualResetEvent(false);
        protected ManualResetEvent connectCompletedEvent = new ManualResetEvent(false);
        protected Socket socket;
        //
        // returnedResult receives the entire payload sent by wifiProtSvc
        //
        protected byte[] returnedResultBytes;
        /// <summary>
        /// Allocated on the first send and cleared before each command's receive.
        /// </summary>
        protected byte[] buffer;
        /// <summary>
        /// Length given by the reply's 4-byte prefix. This count includes the prefix itself.
        /// </summary>
        protected int totalSize;
        /// <summary>
        /// Bytes of the current reply received before the pending receive, counting the 4 prefix
        /// bytes.
        /// </summary>
        protected int bufferOffset;

        /// <summary>
        /// Constructor. Shouldn't be called externally. Use the Instance property.
        /// </summary>
        /// <param name="nPort"></param>
        protected wifiProtSvcProxy(int nPort = 2552)
        {
            port = nPort;
        }

        /// <summary>
        /// Returns true if socket is not null and socket.Connected is true. Never call Socket.Connected ouside of a lock statement
        /// with the same object that protects Execute(). You might see socket.Connected return True and try to execute a command when
        /// someone else is in the process of resetting the socket. This can cause that socket command to block forever.
        /// </summary>
        /// <returns></returns>
        public bool IsConnected()
        {
            lock (protectConnection)
            {
                return socket != null && socket.Connected;
            }
        }

        /// <summary>
        /// Connects to wifiProtSvc with a timeout of 3 seconds. If this fails then wifiProtSvc is not running on the machine.
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            try
            {
                lock (protectConnection)
                {
                    if (socket != null && socket.Connected) return true;
                    // A socket that is no longer connected is closed and dropped so a new one can
                    // be made.
                    if (socket != null)
                    {
                        socket.Close();
                        socket = null;
                    }
                    // Server is running on the local machine
                    DnsEndPoint hostEntry = new DnsEndPoint("127.0.0.1", port);

                    Socket clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    SocketAsyncEventArgs socketEventArg = new SocketAsyncEventArgs();
                    socketEventArg.UserToken = clientSocket;
                    socketEventArg.RemoteEndPoint = hostEntry;
                    socketEventArg.Completed += new EventHandler<SocketAsyncEventArgs>(OnSocketConnectCompleted);
                    // Reset before starting so a signal left by an earlier attempt cannot end this
                    // wait early.
                    connectCompletedEvent.Reset();
                    clientSocket.ConnectAsync(socketEventArg);
                    if (connectCompletedEvent.WaitOne(3000))
                    {
                        // The wait also ends when the connect fails. The callback assigns socket
                        // only on success, so null here closes the failed socket and falls through
                        // to return false.
                        if (socket != null)
                        {
                            return socket.Connected;
                        }
                        clientSocket.Close();
                    }
                    else
                    {
                        Misc.Logger.Instance.LogMessage("xx.GetStatus.Connect timeout!", Logger.MessageType.Info);
                        // On timeout the pending socket is closed and the proxy is left
                        // disconnected.
                        clientSocket.Close();
                        socket = null;
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                Misc.Logger.Instance.LogAndReportException(e);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Runs on a socket thread. The socket is stored before the event is set, so Connect sees
        /// it once its wait ends. A refused connection means nothing is listening, so it is not
        /// reported.
        /// </summary>
        private void OnSocketConnectCompleted(object sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError == SocketError.Success)
            {
                socket = (Socket)e.UserToken;
            }
            else
            {
                // 10061 connecting to a dead server process
                if (e.SocketError != SocketError.ConnectionRefused)     // just keep trying to connect if connection is refused
                {
                    Misc.Logger.Instance.LogAndReportException(new Exception(e.SocketError.ToString(), e.ConnectByNameError));
                }
            }
            connectCompletedEvent.Set();
        }

        /// <summary>
        /// Puts one length-prefixed reply together in returnedResultBytes over as many receives as
        /// it takes. Every path ends by posting another receive or setting resultReceivedEvent,
        /// error paths included. Otherwise Execute would wait forever.
        /// </summary>
        private void OnWaitForExecuteComplete(object sender, SocketAsyncEventArgs e)
        {
            try
            {
                if (e.BytesTransferred > 0 && e.BytesTransferred <= bufferSize)
                {
                    int totalBytesTransferred = bufferOffset + e.BytesTransferred;      // size of recv'd message
                    if (bufferOffset < 4)
                    {
                        //
                        // bufferOffset is 0, all the bytes have not been received yet, need to allocate a buffer
                        //
                        if (totalBytesTransferred >= 4)        // the total size is now available and a receive buffer can be allocated
                        {
                            // get size of the payload. The result 4 bytes are the byte count of the payload
                            totalSize = BitConverter.ToInt32(e.Buffer, 0);
                            // A length below 4 cannot hold even its own prefix, and more bytes
                            // than announced would overrun the result array.
                            if (totalSize < 4 || totalBytesTransferred > totalSize)
                            {
                                throw new Exception("ERROR: Receive: invalid TotalSize (" + totalSize + ") for BytesTransferred (" + totalBytesTransferred + ")");
                            }
                            // Example: a prefix of 100 and a first receive of 60 bytes give a
                            // 96-byte result with 56 bytes copied. bufferOffset becomes 60, and a
                            // second receive of 40 bytes is copied at index 56 and completes the
                            // reply.
                            int dataPayloadSize = totalSize - 4;
                            returnedResultBytes = new byte[dataPayloadSize];        // allocate the receive buffer
                            Array.Clear(returnedResultBytes, 0, dataPayloadSize);
                            Buffer.BlockCopy(e.Buffer, 4, returnedResultBytes, 0, totalBytesTransferred - 4);
                        }
                        else                // all the bytes cannot fit in a the first buffer
                        {
                            bufferOffset += e.BytesTransferred;     // update byte offset
                            // Keeps the prefix bytes already received at the start of the buffer
                            // and receives after them, so the prefix is read from offset 0 once it
                            // is whole.
                            e.SetBuffer(totalBytesTransferred, bufferSize - totalBytesTransferred);   // adjust receive buffer really only need to post 4 bytes
                            Misc.Logger.Instance.LogMessage("size (" + totalBytesTransferred + ") < 4", Logger.MessageType.Info);
                            // When ReceiveAsync completes synchronously it raises no Completed
                            // event, so the handler is called directly.
                            if (!socket.ReceiveAsync(e))           // it's a message to go get it again. receive new buffer of data
                                this.OnWaitForExecuteComplete(sender, e);       // synchronous i/o is still the fastest? just recurse
                            return;                                 // be done for now and wait for the rest of the message
                        }
                    }
                    else
                    {
                        //
                        // all the bytes have not been received yet, need to copy buffer into pre-allocated size
                        //
                        if (returnedResultBytes == null || totalBytesTransferred > totalSize)
                        {
                            throw new Exception("ERROR: Receive: TotalSize (" + totalSize + ") < BytesTransferred (" + totalBytesTransferred + ")");
                        }
                        // bufferOffset includes the 4 prefix bytes, so the payload position is 4
                        // less. The bytes start at the receive window's offset, which stays shifted
                        // when the prefix came in over several receives.
                        Buffer.BlockCopy(e.Buffer, e.Offset, returnedResultBytes, bufferOffset - 4, e.BytesTransferred);
                    }
                    if (totalBytesTransferred == totalSize)     // all bytes accounted for, done waiting
                    {
                        resultReceivedEvent.Set();
                    }
                    else if (totalBytesTransferred < totalSize)         // need to do another receive
                    {
                        bufferOffset += e.BytesTransferred;
                        Array.Clear(buffer, 0, bufferSize);
                        if (!socket.ReceiveAsync(e))
                            this.OnWaitForExecuteComplete(sender, e);       // synchronous i/o is still the fastest? just recurse
                        return;                                 // be done for now and wait for the rest of the message
                    }
                    else                                        // severe error, should never get here
                    {
                        throw new Exception("ERROR: Receive: TotalSize (" + totalSize + ") < BytesTransferred (" + e.BytesTransferred + ")");
                    }

                }   // if (e.BytesTransferred > 0 && e.BytesTransferred <= buffer.Length)
                else
                {
                    // Zero bytes means the peer closed the connection. The throw is caught below
                    // and releases the waiter.
                    if (e.BytesTransferred > bufferSize)
                        throw new Exception("ERROR: Receive: BytesTransferred >= buffer size: " + e.BytesTransferred + " >= " + bufferSize +
                            ": SocketError = " + e.SocketError + ": LastOperation = " + e.LastOperation);
                    else if (e.BytesTransferred <= 0)
                        throw new Exception("ERROR: Receive: BytesTransferred <= 0: " + e.BytesTransferred +
                            ": SocketError = " + e.SocketError + ": LastOperation = " + e.LastOperation);
                }
            }
            catch (Exception exc)
            {
                // Releasing the waiter keeps Execute from blocking forever. A reply cut short is
                // dropped, so Execute returns false.
                Misc.Logger.Instance.LogAndReportException(exc);
                returnedResultBytes = null;
                resultReceivedEvent.Set();
            }
        }   // private void OnWaitForExcuteComplete(object sender, SocketAsyncEventArgs e)

        /// <summary>
        /// Called once the request is sent. It starts the receive for the reply on a new args
        /// object.
        /// </summary>
        protected void OnSendExecuteComplete(object sender, SocketAsyncEventArgs e)
        {
            try
            {
                if (e.BytesTransferred <= 0)
                {
                    throw new Exception("ERROR: Send: BytesTransferred <= 0: " + e.BytesTransferred +
                        ": SocketError = " + e.SocketError + ": LastOperation = " + e.LastOperation);
                }
                if (buffer == null)
                {
                    buffer = new byte[bufferSize];
                }
                // State is reset before the first receive because the receive handler uses
                // bufferOffset to tell a new reply from a continuation.
                Array.Clear(buffer, 0, buffer.Length);
                totalSize = 0;
                bufferOffset = 0;

                SocketAsyncEventArgs socketEventArg = new SocketAsyncEventArgs();
                socketEventArg.SetBuffer(buffer, 0, buffer.Length);
                socketEventArg.Completed += new EventHandler<SocketAsyncEventArgs>(OnWaitForExecuteComplete);
                
                // A synchronous completion raises no event, so the handler is called here with a
                // null sender.
                if (!socket.ReceiveAsync(socketEventArg))
                    OnWaitForExecuteComplete(null, socketEventArg);
            }
            catch (Exception exc)
            {
                Misc.Logger.Instance.LogAndReportException(exc);
                resultReceivedEvent.Set();
            }
        }

        /// <summary>
        /// Blocking method that sends the command and its arguments to wifiProtSvc and waits (blocks) for the result. Retunrs result in retVal.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="retVal"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public virtual bool Execute(string command, out byte[] retVal, params object [] args)
        {
            // The lock covers connect, send and the whole wait, because the reply fields are
            // shared by every call on this instance.
            lock (protectConnection)
            {
                try
                {
                    if (!IsConnected())
                    {
                        var success = Connect();
                        if (!success)
                        {
                            retVal = null;
                            return false;
                        }
                    }
                    // Request: a 4-byte little-endian count of the UTF-16 text bytes, not counting
                    // the prefix, then the command and each argument's ToString() joined with
                    // "^^^". Example: "ab" with argument 5 gives "ab^^^5": 12 text bytes, a
                    // 16-byte payload starting 12,0,0,0.
                    string separator = "^^^";
                    StringBuilder sb = new StringBuilder(command);
                    foreach (var s in args)
                    {
                        // A null argument throws here. It is caught below and the call returns
                        // false.
                        sb.Append(String.Format("{0}{1}", separator, s.ToString()));
                    }
                    // first 4 bytes are the total number of bytes in the message
                    int cmdbytes = System.Text.Encoding.Unicode.GetByteCount(sb.ToString());
                    int byteCount = 4 + cmdbytes;
                    byte[] payload = new byte[byteCount];
                    payload[0] = (byte)(cmdbytes & 0xff);
                    payload[1] = (byte)((cmdbytes & 0xff00) >> 8);
                    payload[2] = (byte)((cmdbytes & 0xff0000) >> 16);
                    payload[3] = (byte)((cmdbytes & 0xff000000) >> 24);
                    System.Text.Encoding.Unicode.GetBytes(sb.ToString(), 0, sb.Length, payload, 4);

                    SocketAsyncEventArgs socketEventArg = new SocketAsyncEventArgs();
                    socketEventArg.SetBuffer(payload, 0, payload.Length);
                    socketEventArg.Completed += new EventHandler<SocketAsyncEventArgs>(OnSendExecuteComplete);
                    // Reset before sending so a signal from the previous command cannot satisfy
                    // this wait.
                    resultReceivedEvent.Reset();
                    if (!socket.SendAsync(socketEventArg))
                        this.OnSendExecuteComplete(null, socketEventArg);
                    // Has no timeout. It returns only after the receive handler has a full reply
                    // or has hit an error.
                    resultReceivedEvent.WaitOne();
                    retVal = returnedResultBytes;
                    // Cleared so the next command cannot return this reply.
                    returnedResultBytes = null;
                }   // try
                catch (Exception e)
                {
                    Misc.Logger.Instance.LogAndReportException(e);
                    retVal = null;
                }
            }

            // True only when reply bytes were obtained.
            return retVal != null;
        }
    }   // public class wifiProtSvcProxy
}
