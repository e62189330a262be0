/*
 * Views that an adapter setting can enable or disable through setEnable.
 */
namespace com.quavanex.PPRNPEWSImpl.settings.view
{

public interface PPRAdapterView
{
	void setEnable( bool state ) ;
}

}
