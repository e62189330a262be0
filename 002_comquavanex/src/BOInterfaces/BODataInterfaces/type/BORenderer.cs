using System;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
    // Description: representation of a business object for the user (1 = HTML, 2 = XSL)
    public interface BORenderer
    {
        int getType();

        String getRepresentation();

        String getXSLRenderer();

        bool isRepTypeSupported(String type);

        Object getRepresentation(String type, Object frame);
    }
}
