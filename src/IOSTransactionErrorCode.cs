/*
 * Nine transaction error codes numbered 0 to 8; SKErrorNone is the last value, 8, not 0.
 */
using UnityEngine;

public enum IOSTransactionErrorCode
{
	SKErrorUnknown,
	SKErrorClientInvalid,  	
	SKErrorPaymentCancelled,
	SKErrorPaymentInvalid,
	SKErrorPaymentNotAllowed,
    SKErrorStoreProductNotAvailable,
	SKErrorPaymentNoPurchasesToRestore,
	SKErrorPaymentServiceNotInitialized,
    SKErrorNone
}
