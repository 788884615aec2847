/*
 * Provides one shared fixture for the core tests. The constructor writes a validation file to a
 * new temp folder. It starts an HTTP listener on a free loopback port, with a background thread
 * that answers every request, and it hands BabelContext a dialog, navigator, resources, languages
 * and config built here. The serve thread adds each request body to Requests and answers with
 * whatever Reply holds at that moment, so a test calls Reset before acting to choose the answer
 * and to clear what earlier tests recorded. Dispose stops the listener, which ends the serve
 * thread, and deletes the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Config;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Validating;
using Vallalor.Babel.View;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// The app context that the core reads its services from (BabelContext is static, so the tests that
	/// use it share one collection and run one after another), and a SAP endpoint on 127.0.0.1 that
	/// records each request body and answers the reply body the running test sets.
	/// </summary>
	public class CoreHost : IDisposable
	{
		/// <summary>
		/// The testing configuration lists two checks at positions 1 and 2, and CoreRuleTests
		/// expects the storage location check to be handled before the test date check.
		/// </summary>
		public const string ValidationXml =
			"<validation>" +
			"<handler reference=\"\" transaction=\"\" class=\"Vallalor.Babel.Validating.ErrorHandler.DefaultValidationErrorHandler, BabelBO\"/>" +
			"<configuration reference=\"\" transaction=\"Testing\">" +
			"<check name=\"WrongStorageLocation\" position=\"1\"/>" +
			"<check name=\"ExpiredTestDate\" position=\"2\"/>" +
			"</configuration>" +
			"</validation>";

		private readonly HttpListener listener = new HttpListener();
		private readonly Thread serveThread;
		/// <summary>
		/// A GUID in the folder name keeps each host's validation file apart from the file of any
		/// other run.
		/// </summary>
		private readonly string dir = Path.Combine( Path.GetTempPath(), "babel-core-" + Guid.NewGuid().ToString( "N" ) );

		public string Url { get; private set; }
		/// <summary>
		/// The serve thread reads this once per request, so a new value applies from the next
		/// request on.
		/// </summary>
		public string Reply = string.Empty;
		/// <summary>
		/// The serve thread adds to this list and Reset clears it, both under a lock on the list
		/// itself.
		/// </summary>
		public readonly List<string> Requests = new List<string>();
		public readonly RecordingDialog Dialog = new RecordingDialog();
		public readonly RecordingNavigator Navigator = new RecordingNavigator();

		public CoreHost()
		{
			Directory.CreateDirectory( dir );
			string validationFile = Path.Combine( dir, "Validation.xml" );
			File.WriteAllText( validationFile, ValidationXml );

			// Binding to port 0 lets the OS pick a free loopback port, and the probe is stopped at
			// once so the HttpListener can take that port.
			TcpListener probe = new TcpListener( IPAddress.Loopback, 0 );
			probe.Start();
			int port = ( (IPEndPoint)probe.LocalEndpoint ).Port;
			probe.Stop();
			// Clients get the /mct/ base while the listener prefix is the root, so requests to any
			// path under this port reach Serve.
			Url = "http://127.0.0.1:" + port + "/mct/";
			listener.Prefixes.Add( "http://127.0.0.1:" + port + "/" );
			listener.Start();
			// The thread is a background thread, so a serve loop blocked in GetContext does not
			// keep the test process alive.
			serveThread = new Thread( Serve ) { IsBackground = true };
			serveThread.Start();
			// A WebProxy with no address sends requests straight to the loopback endpoint instead
			// of through any system proxy, and this setting is process-wide.
			WebRequest.DefaultWebProxy = new WebProxy();

			// Only the dialog, resources, config, languages and navigator are supplied, and every
			// other service slot is null.
			BabelContext.Init( Dialog, null, null, null, null, null, null, null, new Resources(), null,
				new Config( Url, validationFile ), null, new Languages(), null, Navigator, null, null, null, null, null );
		}

		private void Serve()
		{
			while( listener.IsListening )
			{
				HttpListenerContext context;
				// Stopping the listener in Dispose makes GetContext throw, and returning here ends
				// the loop and the thread.
				try { context = listener.GetContext(); }
				catch( Exception ) { return; }
				// The whole request body is read as UTF-8 and recorded before any reply is
				// written.
				using( StreamReader reader = new StreamReader( context.Request.InputStream, Encoding.UTF8 ) )
					lock( Requests ) Requests.Add( reader.ReadToEnd() );
				// The content length is set from the encoded bytes, so an empty Reply gives an
				// empty body of length 0.
				byte[] body = Encoding.UTF8.GetBytes( Reply );
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write( body, 0, body.Length );
				context.Response.Close();
			}
		}

		/// <summary>
		/// The fixture lives for the whole collection, so each test calls this first to drop the
		/// requests, messages and shutdown count that earlier tests left behind.
		/// </summary>
		public void Reset( string reply )
		{
			Reply = reply;
			lock( Requests ) Requests.Clear();
			Dialog.Messages.Clear();
			Navigator.Shutdowns = 0;
		}

		public void Dispose()
		{
			listener.Stop();
			listener.Close();
			// The recursive delete removes the validation file together with its folder.
			Directory.Delete( dir, true );
		}

		/// <summary>
		/// Records each dialog message and returns okResult, so every dialog the code shows is
		/// answered as if OK were pressed. The recorded text is the resource key itself, because
		/// Resources returns keys.
		/// </summary>
		public class RecordingDialog : IBabelDialog
		{
			public readonly List<string> Messages = new List<string>();

			public BabelDialogResult Show( string firstButtonText, string secondButtonText, string thirdButtonText,
				BabelDialogResult firstButtonResult, BabelDialogResult secondButtonResult, BabelDialogResult thirdButtonResult,
				BabelDialogResult okResult, BabelDialogResult cancelResult, bool firstButtonVisible, bool secondButtonVisible,
				string caption, string message, bool takeScreenshot )
			{
				Messages.Add( message );
				return okResult;
			}

			public void RegisterEnableHourglassHandler( EnableHourglass eventHandler ) { }
			public void RegisterDisplayDlgHandler( DisplayDlg eventHandler ) { }
		}

		public class RecordingNavigator : INavigator
		{
			/// <summary>
			/// Counts calls to Shutdown, and Reset sets it back to 0.
			/// </summary>
			public int Shutdowns;
			public void Shutdown() { Shutdowns++; }

			/// <summary>
			/// Members that the tests do not drive throw NotSupportedException, so code that
			/// reaches one fails the test at that call.
			/// </summary>
			public IBabelView Previous => throw new NotSupportedException();
			public EnterActionHandler EnterHandler { set => throw new NotSupportedException(); }
			public EscapeActionHandler EscapeHandler { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
			public void Call( string nextView ) => throw new NotSupportedException();
			public void HistoryStepBack() => throw new NotSupportedException();
			public void SetMark() => throw new NotSupportedException();
			public bool HasReturnMark() => throw new NotSupportedException();
			public void BackToLastMark() => throw new NotSupportedException();
			public void CollectGarbage() => throw new NotSupportedException();
			public void RefreshView() => throw new NotSupportedException();
			public void SetWaitCursor( bool show ) { }
			public void SetPowerManagement( bool enable ) { }
			public bool ForceUpdate { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
			public string ActionText { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
			public string FormTitle { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
			public bool SessionBroken { set => throw new NotSupportedException(); }
		}

		/// <summary>
		/// Texts are their keys, so a test sees which message the code picked.
		/// </summary>
		private class Resources : IBabelResourceManager
		{
			public string GetString( string key ) => key;
			public string GetString( string key, CultureInfo culture ) => key;
			public string GetString( string key, params object[] args ) => key;
		}

		private class Languages : ILanguages
		{
			public CultureInfo GetCultureInfo( string language ) => throw new NotSupportedException();
			public string GetSapConnector( string isoLanguage ) => throw new NotSupportedException();
			public List<string> Langs => throw new NotSupportedException();
			/// <summary>
			/// The language is fixed to German: ActiveLanguage, the de-DE culture and the connector
			/// are all constant.
			/// </summary>
			public string ActiveLanguage { get => "de"; set => throw new NotSupportedException(); }
			public CultureInfo ActualCultureInfo => new CultureInfo( "de-DE" );
			public string ActualConnector => "de";
		}

		/// <summary>
		/// Only AddressBase and InitConfiguration work here, and every other member throws.
		/// </summary>
		private class Config : IBabelConfig
		{
			private readonly string addressBase;
			private readonly string validationFile;

			public Config( string addressBase, string validationFile )
			{
				this.addressBase = addressBase;
				this.validationFile = validationFile;
			}

			public string AddressBase => addressBase;
			/// <summary>
			/// Loads the validation rules from the temp file the host wrote.
			/// </summary>
			public void InitConfiguration() { Configuration.Init( validationFile ); }

			public string Version { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
			public string SoapAdressBase => throw new NotSupportedException();
			public string UpdateUrl => throw new NotSupportedException();
			public string UpdateComponent => throw new NotSupportedException();
			public string UpdateDirectory => throw new NotSupportedException();
			public string UpdateProcessName => throw new NotSupportedException();
			public string UpdateFlag => throw new NotSupportedException();
			public string UpToDateFlag => throw new NotSupportedException();
			public string ConnectionType => throw new NotSupportedException();
			public string LogFile => throw new NotSupportedException();
			public string Mode => throw new NotSupportedException();
			public string LogFileSize => throw new NotSupportedException();
			public string LogFileCount => throw new NotSupportedException();
			public string MapSetting2ConnectionType( string setting ) => throw new NotSupportedException();
			public bool WirelessNeeded => throw new NotSupportedException();
			public bool IsBabelPc => throw new NotSupportedException();
			public string Productive => throw new NotSupportedException();
			public string Testing => throw new NotSupportedException();
			public string Develop => throw new NotSupportedException();
			public void UpdatePreference( string preferenceName, object newSetting ) => throw new NotSupportedException();
			public string BluetoothScanner => throw new NotSupportedException();
			public string BluetoothPrinter => throw new NotSupportedException();
			public bool IsESignAvailable => throw new NotSupportedException();
		}
	}

	/// <summary>
	/// xUnit creates one CoreHost for all classes marked with the core collection, runs their tests
	/// one after another and disposes the host after the last test.
	/// </summary>
	[CollectionDefinition( "core" )]
	public class CoreCollection : ICollectionFixture<CoreHost>
	{
	}
}
