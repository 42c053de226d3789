/*
 * Sends one command with key=value arguments to a local socket service and turns the reply into a
 * string dictionary. The class is a singleton on port 3552 that inherits the base proxy's
 * connection, lock and receive handlers. Execute frames the request and sends it; the base
 * OnSendExecuteComplete then posts a receive, and OnWaitForExecuteComplete gathers the reply into
 * returnedResultBytes and sets resultReceivedEvent. Execute then parses that buffer of
 * length-prefixed UTF-16 entries. Calls are serialized on protectConnection because the reply
 * buffer, offsets and event are instance fields that every call shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

namespace wifiProtSL.Misc
{
    public class wifiProtAvProxy : wifiProtSvcProxy
    {
        public static wifiProtAvProxy Instance { get { return instance; } }
        /// <summary>
        /// This instance is separate from the base class's own Instance, so it has its own socket,
        /// lock and buffers.
        /// </summary>
        private static wifiProtAvProxy instance = new wifiProtAvProxy(3552);

        protected wifiProtAvProxy(int nPort = 3552) : base(2552)        // base class is a singleton so base ctor port irrelevant
        {
            // This overwrites the port the base constructor stored, so Connect targets nPort.
            port = nPort;
        }

        /// <summary>
        /// Convenience function so wifiProtSL client code doesn't have to create a byte buffer to collect results from wifiProtSvc->wifiProtAV. 
        /// Packages the payload for transmission, sends the payload via socket to wifiProtSvc and waits for the response.
        /// Blocks until the response is received.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="returnedResult"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool Execute(string command, Dictionary<string, string> returnedResult, List<KeyValuePair<string, string>> args = null)
        {
            // The Monitor lock is reentrant, so the IsConnected and Connect calls below can take
            // the same lock again without deadlocking.
            lock (protectConnection)
            {
                bool returnValue = true;
                try
                {
                    if (args == null)
                    {
                        args = new List<KeyValuePair<string, string>>();
                    }
                    else
                    {
                        args = new List<KeyValuePair<string, string>>(args);
                    }
                    if (returnedResult == null)
                    {
                        returnedResult = new Dictionary<string, string>();
                    }
                    else
                    {
                        // The caller's dictionary is filled in place, so it is emptied first and
                        // holds only this reply, even when the call fails.
                        returnedResult.Clear();
                    }
                    if (!IsConnected())
                    {
                        var success = Connect();
                        if (!success)
                        {
                            // The call returns false with the dictionary left empty.
                            return false;
                        }
                    }
                    List<KeyValuePair<int, string>> argList = new List<KeyValuePair<int, string>>();

                    // These two entries are inserted into a copy of the caller's list, so "cmd"
                    // and "module" always lead on the wire and the caller's list stays as it was.
                    args.Insert(0, new KeyValuePair<string, string>("cmd", command));
                    args.Insert(1, new KeyValuePair<string, string>("module", "gui"));

                    foreach (var s in args)
                    {
                        string kvp = String.Format("{0}={1}", s.Key, s.Value);
                        // Key holds the UTF-16 byte count, two bytes per char. For example,
                        // "cmd=x" gives 10 and "module=gui" gives 20.
                        argList.Add(new KeyValuePair<int, string>(System.Text.Encoding.Unicode.GetByteCount(kvp), kvp));
                    }

                    int payloadTotalBytes = 0;
                    foreach (var s in argList)
                    {
                        payloadTotalBytes += 4;                 // for each argument there is an int(4) describing # of bytes represented by the payload element
                        payloadTotalBytes += s.Key;
                    }
                    payloadTotalBytes += 12;                    // overhead for the size, the "@INI" header and the argList.Count
                    // With no caller arguments and command "x", the size is (4+10)+(4+20)+12 = 50,
                    // and the length written below is 46.
                    byte[] payload = new byte[payloadTotalBytes];
                    int payloadOffset = 0;

                    int payloadLength = payloadTotalBytes - 4;                // discard first 4 bytes - not part of payload
                    // The length and the counts below are written little-endian, lowest byte
                    // first.
                    payload[payloadOffset++] = (byte)(payloadLength & 0xff);
                    payload[payloadOffset++] = (byte)((payloadLength & 0xff00) >> 8);
                    payload[payloadOffset++] = (byte)((payloadLength & 0xff0000) >> 16);
                    payload[payloadOffset++] = (byte)((payloadLength & 0xff000000) >> 24);
                    payload[payloadOffset++] = 0x40;
                    payload[payloadOffset++] = 0x49;
                    payload[payloadOffset++] = 0x4e;
                    payload[payloadOffset++] = 0x49;

                    int argListCount = argList.Count;
                    payload[payloadOffset++] = (byte)(argListCount & 0xff);
                    payload[payloadOffset++] = (byte)((argListCount & 0xff00) >> 8);
                    payload[payloadOffset++] = (byte)((argListCount & 0xff0000) >> 16);
                    payload[payloadOffset++] = (byte)((argListCount & 0xff000000) >> 24);

                    foreach (var s in argList)
                    {
                        payload[payloadOffset++] = (byte)(s.Key & 0xff);
                        payload[payloadOffset++] = (byte)((s.Key & 0xff00) >> 8);
                        payload[payloadOffset++] = (byte)((s.Key & 0xff0000) >> 16);
                        payload[payloadOffset++] = (byte)((s.Key & 0xff000000) >> 24);
                        // The string is written right after its 4-byte length. The offset is then
                        // moved by the byte count, not the char count.
                        System.Text.Encoding.Unicode.GetBytes(s.Value, 0, s.Value.Length, payload, payloadOffset);
                        payloadOffset += s.Key;
                    }

                    SocketAsyncEventArgs socketEventArg = new SocketAsyncEventArgs();
                    socketEventArg.SetBuffer(payload, 0, payload.Length);
                    socketEventArg.Completed += new EventHandler<SocketAsyncEventArgs>(OnSendExecuteComplete);
                    // Reset comes before the send, so a Set left over from an earlier call cannot
                    // release WaitOne early.
                    resultReceivedEvent.Reset();
                    // A false return means the send finished synchronously and Completed will not
                    // be raised, so the handler is called directly.
                    if (!socket.SendAsync(socketEventArg))
                        OnSendExecuteComplete(null, socketEventArg);
                    // There is no timeout; the wait ends only when a receive or error path in the
                    // base handlers sets the event.
                    resultReceivedEvent.WaitOne();
                    // Null when the receive failed. This block is then skipped, the dictionary
                    // stays empty and the call returns false.
                    if (returnedResultBytes != null)
                    {
                        // returnedResultBytes holds the reply without its 4-byte size prefix,
                        // which the receive handler strips.
                        if (returnedResultBytes.Length >= 8)                // int - bytes following; int - argument count
                        {
                            int resultOffset = 0;
                            // need to gather result from OnWaitForExecuteComplete and stuff into the dictionary 
                            int returnedResultLen = BitConverter.ToInt32(returnedResultBytes, resultOffset);
                            resultOffset += 4;
                            // Exactly 8 bytes means no arguments, and the call returns true with
                            // an empty dictionary.
                            if (returnedResultBytes.Length > 8)                // int - bytes following; int - argument count; 1 arg>= int-bytes following & string
                            {
                                int argumentCount = BitConverter.ToInt32(returnedResultBytes, resultOffset);
                                resultOffset += 4;
                                for (int i = 0; i < argumentCount; i++)
                                {
                                    // If argumentCount claims more entries than are present, this
                                    // read runs past the end and throws. The catch then returns
                                    // false.
                                    int stringLength = BitConverter.ToInt32(returnedResultBytes, resultOffset);
                                    resultOffset += 4;
                                    // This check keeps GetString inside the buffer.
                                    if (stringLength < 0 || stringLength > returnedResultBytes.Length - resultOffset)
                                    {
                                        throw new Exception(String.Format("The command {0} returned an argument length {1} exceeding the {2} bytes left",
                                            command, stringLength, returnedResultBytes.Length - resultOffset));
                                    }
                                    string entry = System.Text.Encoding.Unicode.GetString(returnedResultBytes, resultOffset, stringLength);
                                    resultOffset += stringLength;

                                    int equalsSignPos = entry.IndexOf('=');
                                    // An entry with no '=' gives IndexOf -1, so Substring throws
                                    // and the call ends in the catch with false.
                                    string key = entry.Substring(0, equalsSignPos);
                                    string value = entry.Substring(equalsSignPos + 1);
                                    // An entry that starts with '=' has an empty key and is
                                    // dropped.
                                    if (!String.IsNullOrWhiteSpace(key))
                                    {
                                        if (returnedResult.ContainsKey(key))
                                        {
                                            Misc.Logger.Instance.LogMessage(String.Format("The command {0} returned key {1} twice with values {2} and {3}",
                                                command, key, returnedResult[key], value), Logger.MessageType.Error);
                                            // When a key repeats, the later value wins.
                                            returnedResult[key] = value;
                                        }
                                        else
                                            returnedResult.Add(key, value);
                                    }
                                }
                            }
                        }
                        else
                        {
                            Misc.Logger.Instance.LogMessage(String.Format("The command {0} returned too few bytes {1}",
                                command, returnedResultBytes.Length), Logger.MessageType.Error);
                            returnValue = false;
                        }
                        // This drops the reply so the next call starts with no leftover bytes.
                        returnedResultBytes = null;
                    }
                    else
                    {
                        returnValue = false;
                    }
                }   // try
                catch (Exception e)
                {
                    // Any entries parsed before the failure stay in the caller's dictionary,
                    // although false is returned.
                    Misc.Logger.Instance.LogAndReportException(e);
                    returnValue = false;
                }
                return returnValue;
            }
        }
    }   // public class wifiProtAvProxy
}
