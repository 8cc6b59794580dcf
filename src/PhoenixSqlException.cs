using System;
using System.Data.SqlClient;

/// <summary>
/// A SqlException from a procedure call, with the procedure and its parameters added to the message.
/// </summary>
public class PhoenixSqlException : Exception
{
    public PhoenixSqlException(string message, SqlException innerException)
        : base(innerException.Message + message, innerException)
    {
    }
}
