# Object type = icon name, read by IconsServices.getIconName.
DIRECTORY=Folder.gif
