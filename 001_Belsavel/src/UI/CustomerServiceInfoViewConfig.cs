/*
 * A config struct carrying the controller for the customer service info view.
 */
namespace Belsavel.UI
{
	public struct CustomerServiceInfoViewConfig
    {
        public CustomerServiceInfoViewController controller;
	}
}
