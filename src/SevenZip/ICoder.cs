/*
 * Defines exceptions for bad data and invalid parameters, each with a fixed message.
 */
namespace SevenZip
{
	using System;

    class DataErrorException : ApplicationException
    {
        public DataErrorException() : base("Data Error") { }
    }
	
    class InvalidParamException : ApplicationException
    {
        public InvalidParamException() : base("Invalid Parameter") { }
    }
}
