// Stand-in for an SMTP server (a server, not rebuilt): it listens on 127.0.0.1, answers the
// commands a mail client sends (HELO/EHLO, MAIL, RCPT, DATA, RSET, NOOP, QUIT) and keeps each
// message it is sent (sender, recipients and the message text as sent) for the one who started
// it to read back. It delivers nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Velvario.Stubs.Smtp
{
	public class SmtpMessage
	{
		public string From;
		public List<string> Recipients = new List<string>();
		/// <summary>The message text as sent (headers, blank line, body), dot-stuffing removed.</summary>
		public string Data;
	}

	public sealed class SmtpServer : IDisposable
	{
		readonly TcpListener listener;
		readonly List<SmtpMessage> messages = new List<SmtpMessage>();

		public SmtpServer(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		/// <summary>The messages received so far.</summary>
		public SmtpMessage[] Messages
		{
			get { lock (messages) return messages.ToArray(); }
		}

		void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }     // stopped
			catch (ObjectDisposedException) { }
		}

		void Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				var reader = new StreamReader(stream, Encoding.ASCII);
				var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
				writer.WriteLine("220 127.0.0.1 SMTP stand-in");
				SmtpMessage message = new SmtpMessage();
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
					switch (command)
					{
						case "HELO":
						case "EHLO":
							writer.WriteLine("250 127.0.0.1");
							break;
						case "MAIL":
							message = new SmtpMessage { From = Address(line) };
							writer.WriteLine("250 OK");
							break;
						case "RCPT":
							message.Recipients.Add(Address(line));
							writer.WriteLine("250 OK");
							break;
						case "DATA":
							writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
							var data = new StringBuilder();
							while ((line = reader.ReadLine()) != null && line != ".")
								data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
							message.Data = data.ToString();
							lock (messages) messages.Add(message);
							message = new SmtpMessage();
							writer.WriteLine("250 OK");
							break;
						case "RSET":
							message = new SmtpMessage();
							writer.WriteLine("250 OK");
							break;
						case "NOOP":
							writer.WriteLine("250 OK");
							break;
						case "QUIT":
							writer.WriteLine("221 Bye");
							return;
						default:
							writer.WriteLine("502 Command not implemented");
							break;
					}
				}
			}
		}

		// the address between the angle brackets of "MAIL FROM:<a@b>" or "RCPT TO:<a@b>"
		static string Address(string line)
		{
			int open = line.IndexOf('<'), close = line.LastIndexOf('>');
			return open >= 0 && close > open ? line.Substring(open + 1, close - open - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
		}

		public void Dispose()
		{
			listener.Stop();
		}
	}
}
