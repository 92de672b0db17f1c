/*
 * Declares a contract with a single member that starts an unsubscribe-offer order.
 */
namespace ProductUpdater.Services
{
	public interface IKiosk
	{
		void OrderUnsubscribeOffer();
	}
}
