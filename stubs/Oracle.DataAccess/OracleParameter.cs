// Stand-in for ODP.NET's OracleParameter and OracleDbType: an NpgsqlParameter of the matching
// PostgreSQL type. A ":name" in the SQL text is an Npgsql placeholder too.
using Npgsql;
using NpgsqlTypes;

namespace Oracle.DataAccess.Client
{
    public enum OracleDbType
    {
        /// <summary>
        /// ODP.NET's OracleDbType has many more members, such as Date and Double; this stub keeps
        /// only eight.
        /// </summary>
        Blob, Clob, Decimal, Int16, Int32, Raw, TimeStamp, Varchar2
    }

    public class OracleParameter : NpgsqlParameter
    {
        public OracleParameter(string parameterName, OracleDbType type)
            : base(parameterName, PostgreTipi(type))
        {
        }

        public OracleParameter(string parameterName, OracleDbType type, int size)
            : base(parameterName, PostgreTipi(type), size)
        {
        }

        private static NpgsqlDbType PostgreTipi(OracleDbType tip)
        {
            switch (tip)
            {
                case OracleDbType.Int16: return NpgsqlDbType.Smallint;
                case OracleDbType.Int32: return NpgsqlDbType.Integer;
                case OracleDbType.Decimal: return NpgsqlDbType.Numeric;
                case OracleDbType.Varchar2: return NpgsqlDbType.Varchar;
                case OracleDbType.TimeStamp: return NpgsqlDbType.Timestamp;
                case OracleDbType.Clob: return NpgsqlDbType.Text;
                default: return NpgsqlDbType.Bytea;
            }
        }
    }
}
