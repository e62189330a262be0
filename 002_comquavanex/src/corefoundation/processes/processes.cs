// Description: process implementations of the core foundation; the engine names this namespace but uses none of them.
namespace com.quavanex.corefoundation.processes
{
}
