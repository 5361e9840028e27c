using Reporters;
using BaseLibrary;

namespace BACnetLibrary
{
}
