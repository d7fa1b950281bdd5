/*
 * Internal device platform codes using distinct bit values.
 */
namespace Belsavel.S8Log
{
    enum DeviceType : int 
    {
        DeviceApple 	= 0x01,
        DeviceAndroid  	= 0x02,
        DeviceAmazon  	= 0x08
    }
}
