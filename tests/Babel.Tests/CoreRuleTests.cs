/*
 * Drives core classes directly through the CoreHost fixture. It covers rights built from SAP
 * authorisation rows, password changes that are rejected, the request that an accepted change
 * sends, and how validation errors for the testing transaction are handled. xUnit builds a new
 * instance for each test, so before every test the constructor resets the host and sets the
 * BabelSession singleton to user U1 in plant P100 with the Testing transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vallalor.Babel.BO;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Session;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.ErrorHandler;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Xunit;

namespace Babel.Tests
{
	/// <summary>
	/// Rules of the core that the jobs rest on, called as the program calls them.
	/// </summary>
	[Collection( "core" )]
	public class CoreRuleTests
	{
		private readonly CoreHost host;
		private readonly BabelSession session;

		public CoreRuleTests( CoreHost host )
		{
			this.host = host;
			host.Reset( string.Empty );
			session = BabelSession.Instance;
			session.SessionId = "S1";
			session.Plant = new Plant { Werks = "P100" };
			// A new User on each run drops the rights and parameters that a previous test added to
			// the shared session.
			session.User = new User { UserId = "U1", CompanyCode = "1000", Plant = session.Plant };
			session.Transaction = new TransactionCode( Transactions.Testing );
		}

		[Fact]
		public void SapAuthorisationRowsGrantTheTransactionAndItsMenuKey()
		{
			UserTransactions rights = new UserTransactions();
			// Five rows yield two codes in first-seen order, Analysis then Picking. The repeated
			// Analysis row counts once, pickBottle grants Picking, Analysis also grants analyse,
			// and NoSuchApplication and ANALYSIS add no code.
			rights.Add( new[] { "Analysis", "pickBottle", "Analysis", "NoSuchApplication", "ANALYSIS" }
				.Select( name => new ZMCT_S_SOAP_USER_AUTH { TRANSACTION = name } ).ToArray() );

			Assert.True( rights.IsValidTransaction( Transactions.Analysis ) );
			Assert.True( rights.IsValidTransaction( Transactions.analyse ) );
			Assert.True( rights.IsValidTransaction( Transactions.Picking ) );
			Assert.False( rights.IsValidTransaction( Transactions.Filling ) );
			Assert.Equal( new[] { Transactions.Analysis, Transactions.Picking }, rights.TransactionCodes.Select( code => code.Transaction ).ToArray() );
		}

		[Theory]
		[InlineData( "Secret7", "Secret8", typeof( PasswordNotMatchingException ), "CHANGEPASSWD_PASSWD_NOT_MATCH" )]
		[InlineData( "", "", typeof( EmptyPasswdException ), "CHANGEPASSWD_PASSWD_EMPTY" )]
		[InlineData( "1234", "1234", typeof( InitialPasswdException ), "CHANGEPASSWD_INITIAL_PASSWD" )]
		[InlineData( "U1", "U1", typeof( BadPasswordException ), "CHANGEPASSWD_BAD_PASSWD" )]
		public void ARejectedNewPasswordIsToldAndNeverSent( string passwd, string matchingPasswd, Type rejection, string message )
		{
			// Each case throws its own exception, shows exactly its resource key as the one dialog
			// message and sends nothing to the endpoint.
			Assert.Throws( rejection, () => new ChangePasswdOperation().Operate( "U1", passwd, matchingPasswd ) );

			Assert.Equal( new[] { message }, host.Dialog.Messages );
			Assert.Empty( host.Requests );
		}

		[Fact]
		public void AnAcceptedPasswordGoesToSapAsItsMd5Hash()
		{
			// The endpoint answers with a body that holds only a PT_RETURN entry, and the
			// operation accepts that without showing any message.
			host.Reset( "^^^^PT_RETURN\r" );

			new ChangePasswdOperation().Operate( "U1", "Secret7", "Secret7" );

			// Exactly one request is sent. It holds the function name, then PI_PASSWORD,
			// PI_SESSIONID and PI_USERID with their values, then PT_RETURN. The password field
			// carries the encoded hash instead of the plain text, and S1 comes from the
			// constructor.
			Assert.Equal( "^!!^Z_MCT_SOAP_SET_USER\r^^^^PI_PASSWORD\rjeTOMEWFwV9vN+g7zdH7sg==°\r^^^^PI_SESSIONID\rS1°\r^^^^PI_USERID\rU1°\r^^^^PT_RETURN\r!^^!\r",
				Assert.Single( host.Requests ) );
			// After a successful change the session keeps the plain password.
			Assert.Equal( "Secret7", session.User.Password );
			Assert.Empty( host.Dialog.Messages );
		}

		private static Cylinder TestingCylinder( string status, string storageLoc )
		{
			// The company and plant match the session, and the NextImpDate value makes the
			// validator report ExpiredTestDate in these tests.
			Cylinder cylinder = new Cylinder { Barcode = "C1", CompanyCode = "1000", Plant = "P100", Status = status, StorageLoc = storageLoc, ManufacturerId = "M1", NextImpDate = "20200101" };
			cylinder.CheckResult.Retest = 0;
			return cylinder;
		}

		/// <summary>
		/// Validates for testing and handles the errors by the Validation.xml of CoreHost: wrong storage
		/// location first, then the expired test date; every other error is not configured for testing.
		/// </summary>
		private static HandleValidationErrorException ValidateForTesting( Cylinder cylinder, params ValidatingError[] expectedErrors )
		{
			// Validate fills Errors keyed by ValidatingError, and the assert checks only that each
			// expected key is present, not that no other key is.
			IValidator validator = ValidatorFactory.Instance.GetValidator( cylinder );
			validator.Validate( Transactions.Testing );
			foreach( ValidatingError error in expectedErrors )
				Assert.True( validator.Errors.ContainsKey( error ), error + " expected" );
			try
			{
				// Handle throws HandleValidationErrorException for the error that blocks, and that
				// exception is returned. A null result means every error passed.
				ErrorHandlerFactory.GetHandler( new object(), Transactions.Testing ).Handle( cylinder, validator.Errors );
				return null;
			}
			catch( HandleValidationErrorException e )
			{
				return e;
			}
		}

		[Fact]
		public void TestingStopsAtTheFirstConfiguredErrorAndAnExpiredTestDateBlocksOnlyWhenTheUserIsToBeAlerted()
		{
			// full and not in the testing location: the storage location is handled first and stops the scan
			HandleValidationErrorException stop = ValidateForTesting( TestingCylinder( AContainer.Full, "0001" ),
				ValidatingError.WrongContainerState, ValidatingError.WrongStorageLocation, ValidatingError.ExpiredTestDate );
			// Three errors are present, but only the check at position 1 is handled and shown, and
			// the expired date adds no second message.
			Assert.Equal( ValidatingError.WrongStorageLocation, stop.Error );
			Assert.Equal( new[] { "ERROR_WRONG_STORAGE_LOCATION REQUESTED_IS" }, host.Dialog.Messages );

			// empty and in the testing location: the expired test date alone passes for a user without the alert
			host.Dialog.Messages.Clear();
			// Storage location 0002 raises no storage error, which leaves only the expired date,
			// and that passes without any message.
			Assert.Null( ValidateForTesting( TestingCylinder( AContainer.Empty, "0002" ), ValidatingError.ExpiredTestDate ) );
			Assert.Empty( host.Dialog.Messages );

			// ... and blocks for a user with the alert right and the parameter active
			session.User.Credentials.Add( new TransactionCode( Transactions.AlertExpiredTestDate ) );
			session.User.AddParameter( new Parameter { ParameterName = "ALERT_EXPIRED_TEST_DATE", ParameterValue = "X" } );
			stop = ValidateForTesting( TestingCylinder( AContainer.Empty, "0002" ), ValidatingError.ExpiredTestDate );
			Assert.Equal( ValidatingError.ExpiredTestDate, stop.Error );
			Assert.Equal( new[] { "ERROR_TEST_DATE_EXPIRED" }, host.Dialog.Messages );
		}
	}
}
