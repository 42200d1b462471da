// Stand-in for the server that the WPF client (src/) talks to; that server is not part of this code.
// It listens on port 11000 and sends each received message back to its sender.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Server
{
	class Program
	{
		static void Main()
		{
			// Один сокет для IPv4 и IPv6 на всех адресах машины
			Socket listener = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
			listener.DualMode = true;
			listener.Bind(new IPEndPoint(IPAddress.IPv6Any, 11000));
			listener.Listen(10);
			Console.WriteLine("Ожидаем соединение через порт 11000 (Ctrl+C для выхода)");

			byte[] bytes = new byte[1024];
			while (true)
			{
				Socket handler = listener.Accept();
				int bytesRec = handler.Receive(bytes);
				string data = Encoding.UTF8.GetString(bytes, 0, bytesRec);
				Console.WriteLine("Полученный текст: " + data);

				handler.Send(bytes, bytesRec, SocketFlags.None);
				handler.Shutdown(SocketShutdown.Both);
				handler.Close();
			}
		}
	}
}
