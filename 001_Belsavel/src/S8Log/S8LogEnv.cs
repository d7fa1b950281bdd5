namespace Belsavel.S8Log
{
	/// <summary>
	/// Internal log environment; a default value is Unset because Unset is zero.
	/// </summary>
	enum S8LogEnv : int
    {
        S8LogEnvUnset = 0x00,
        S8LogEnvQA    = 0x01,
        S8LogEnvProd  = 0x02
    }
}
