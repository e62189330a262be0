// Description: attribute contracts of the business objects; the engine names this namespace but uses none of them.
namespace com.quavanex.BOInterfaces.BODataInterfaces.attribute
{
}
