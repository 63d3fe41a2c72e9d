using System.Resources;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;

namespace ZallaFen
{
}
