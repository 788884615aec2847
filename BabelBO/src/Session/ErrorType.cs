/*
 * Session error codes start at 1: SessionTimestampNotUpdatable is 1 and InvalidUserPlant is 25, so
 * a default value of 0 names no member.
 */
namespace Vallalor.Babel.Session
{
	public enum ErrorType
	{
		SessionTimestampNotUpdatable = 1,
		UserAlreadyRunsASession,
		ConnectionNotPossible,
		SessionDataNotValid,
		UserNotExists,
		UserNotUpdatable,
		WrongPasswd,
		ObjectNotLoadable,
		ObjectNotRemovable,		
		ParameterNotExists,		
		ObjectNotRestorable,
		ContainerNotFoundForId,
		ContainerNotFoundForBarcode,
		EnterIdOrBarcode,
		InvalidType,
		ContainerLocked,
		LegacyMappingBC,
		LegacyMappingID,
		SessionNotExists,
		LegacyMappingManufData,
		LegacyMappingProduct,
		LegacyMappingCustomer,
		LoginToPlantNotAllowed,
		ObjectNotFound,
		InvalidUserPlant
	}
}
