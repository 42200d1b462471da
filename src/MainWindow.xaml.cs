using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows;

namespace WPFСlient
{
	public partial class MainWindow : Window
	{
		IPAddress adr;
		public MainWindow()
		{
			InitializeComponent();
		}

		private async Task SendMessageFromSocket(IPAddress adr, int port)
		{
			// The reply is read by a single Receive into this 1024-byte buffer, so at most 1024
			// bytes of it are shown.
			byte[] bytes = new byte[1024];

			// Соединяемся с удаленным устройством

			// Устанавливаем удаленную точку для сокета   https://docs.microsoft.com/ru-ru/dotnet/api/system.net.sockets.socket?view=net-6.0
			IPEndPoint ipEndPoint = new IPEndPoint(adr, port);

			// Создаем сокет
			using Socket sender = new Socket(adr.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

			// Соединяем сокет с удаленной точкой
			await sender.ConnectAsync(ipEndPoint);

			//Отправляем данные через сокет

			string mes = formessage.Text;
			Otvet.Text = Otvet.Text + "Sended message: " + mes;

			Console.WriteLine("Сокет соединяется с {0} ", sender.RemoteEndPoint.ToString());
			byte[] msg = Encoding.UTF8.GetBytes(mes);
			sender.Send(msg);

			//Получение данных через сокет
			int bytesRec = await sender.ReceiveAsync(new ArraySegment<byte>(bytes), SocketFlags.None);

			Otvet.Text = Otvet.Text + "\nОтвет от сервера:" + Encoding.UTF8.GetString(bytes, 0, bytesRec) + "\n\n";
			// The socket is shut down here only when the message is exactly "<TheEnd>" (the
			// comparison is case-sensitive); otherwise, or on an exception, the using above closes it.
			if (mes == "<TheEnd>")
			{
				MessageBox.Show("Поступила команда на закрытие сокета");

				// Освобождаем сокет  https://docs.microsoft.com/ru-ru/dotnet/framework/network-programming/synchronous-server-socket-example
				sender.Shutdown(SocketShutdown.Both);
				sender.Close();
			}
		}

		private void TextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
		{

		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			Otvet.Text = "";
			// Parse throws FormatException on text that is not an IP address.
			try
			{
				adr = IPAddress.Parse(forip.Text);
			}
			catch (FormatException ex)
			{
				MessageBox.Show(ex.ToString());
			}

		}

		private async void Button_Click_1(object sender, RoutedEventArgs e)
		{
			try
			{
				// Until an address has been set, adr is null, and the resulting exception is shown
				// by the catch below.
				await SendMessageFromSocket(adr, 11000);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}
	}
}
