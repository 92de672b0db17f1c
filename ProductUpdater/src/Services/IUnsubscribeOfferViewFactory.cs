/*
 * Creates the unsubscribe-offer view and returns it only as the IView abstraction.
 */
using ProductUpdater.Views;

namespace ProductUpdater.Services
{
    public interface IUnsubscribeOfferViewFactory
    {
        IView CreateOfferView();
    }
}
