/*
 * Implemented by objects that can be told to update their billboard.
 */
namespace Belsavel.Core {

    public interface IBillboard {

        void UpdateBillboard();
    }

} // end Belsavel.Core
