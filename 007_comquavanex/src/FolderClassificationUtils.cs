namespace com.quavanex
{
	namespace enovcollaborativeworkspace
	{
		namespace enovcwsinterfaces
		{
			using System;
			using com.quavanex.catjsystem;
			using com.quavanex.catjsystem.catjsysetting;
			using com.quavanex.PPRNBbase.exception;

			/// <summary> Utility functions to retrieve configuration information
			/// about the folders the user can connect to.
			/// </summary>
			public class FolderClassificationUtils
			{
				/// <summary>
				/// Settings repositories: one maps lowercased types to roots, one maps lowercased
				/// categories to roots, and one holds the next free root counter.
				/// </summary>
				private const System.String TYPE2ROOT_REP = "FavoritesType2Root";
				private const System.String CATEGORY2ROOT_REP = "FavoritesCategory2Root";
				private const System.String AVAILABLEROOT_REP = "FavoritesAvailableRoot";
				private const System.String NEXTROOT_ATTR = "NextRoot";
				/// <summary>
				/// Created once from the first session's environment and kept for every later
				/// session.
				/// </summary>
				private static FolderClassificationUtils singleton;
				
				private CATSetting settings;
				
				private FolderClassificationUtils(catjsystem.catjsyenv.CATEnvironment env)
				{
					settings = new CATSetting(env, true);
					// Fixed roots are declared first so that these categories always keep their
					// numbers and free roots start after them.
					initWithCompatibilityContent();
				}
				
				/// <summary> Retrieve a singleton instance of this helper class.</summary>
				/// <param name="session">session requiring configuration informations
				/// </param>
				/// <returns> the singleton instance of this helper class instanciated with the
				/// specified session.
				/// </returns>
				public static FolderClassificationUtils getInstance(CATSession session)
				{
					// Not synchronized, so two first calls at the same time can each build an
					// instance.
					if (singleton == null)
						singleton = new FolderClassificationUtils(session.getEnv());
					return singleton;
				}
				
				//  Initialization method
				private void  initWithCompatibilityContent()
				{
					declareCategory("root", 0);  //  $NON-NLS-1$
					declareCategory("userdefault", 1);  //  $NON-NLS-1$
					declareCategory("network", 2);  //  $NON-NLS-1$
					declareCategory("search", 3);  //  $NON-NLS-1$
					declareCategory("mynetwork", 4);  //  $NON-NLS-1$
					declareCategory("mysearch", 5);  //  $NON-NLS-1$
					declareCategory("myhistory", 6);  //  $NON-NLS-1$
					declareCategory("admindefault", 7);  //  $NON-NLS-1$
					// Root 8 is never declared here and stays unused.
					declareCategory("mysession", 9);  //  $NON-NLS-1$ // 9 because mytrash was left 8
				}
				
				/// <summary>
				/// Hands out the stored counter plus one and saves the new value, so each call uses
				/// a new root. With nothing stored the first call returns 10, then 11. If saving
				/// fails the error is printed and the number is still returned, so it may be given
				/// out again later. If the counter can't be read, -1 (no root) is returned.
				/// </summary>
				private int  getAFreeRoot()
				{
					int nextRoot = - 1;
					try
					{
						nextRoot = settings.getInt(AVAILABLEROOT_REP, NEXTROOT_ATTR, 9);
						settings.setInt(AVAILABLEROOT_REP, NEXTROOT_ATTR, ++nextRoot);
						settings.saveRepo(AVAILABLEROOT_REP);
					}
					catch (CATSettingException)
					{
						System.Console.Error.WriteLine("Error while saving Favorites settings");  //  $NON-NLS-1$
					}
					return nextRoot;
				}
				
				public virtual int  declareType(System.String type)
				{
					return declareType(type, - 1);
				}
				
				/// <summary>
				/// An existing mapping always wins over the root passed in. A negative root means a
				/// free root is taken. Returns -1 for a null type or a settings error. Keys are
				/// lowercased, so "Part" and "part" share a root.
				/// </summary>
				public virtual int  declareType(System.String type, int root)
				{
					if (type == null)
						return - 1;
					type = type.ToLower();
					
					try
					{
						int actual = settings.getInt(TYPE2ROOT_REP, type, - 1);
						if (actual < 0)
						{
							if (root < 0)
								root = getAFreeRoot();
							settings.setInt(TYPE2ROOT_REP, type, root);
							settings.saveRepo(TYPE2ROOT_REP);
							return root;
						}
						else
						{
							return actual;
						}
					}
					catch (CATSettingException)
					{
						return - 1;
					}
				}
				
				public virtual int  declareCategory(System.String category)
				{
					return declareCategory(category, - 1);
				}
				
				/// <summary>
				/// Same rules as declareType, applied to the category repository.
				/// </summary>
				private int  declareCategory(System.String category, int root)
				{
					if (category == null)
						return - 1;
					category = category.ToLower();
					
					try
					{
						int actual = settings.getInt(CATEGORY2ROOT_REP, category, - 1);
						if (actual < 0)
						{
							if (root < 0)
								root = getAFreeRoot();
							settings.setInt(CATEGORY2ROOT_REP, category, root);
							settings.saveRepo(CATEGORY2ROOT_REP);
							return root;
						}
						else
						{
							return actual;
						}
					}
					catch (CATSettingException)
					{
						return - 1;
					}
				}
				
				/// <summary>
				/// Read only: returns -1 for a null or undeclared type and never allocates a root.
				/// </summary>
				public virtual int  getRootForType(System.String type)
				{
					int root = - 1;
					if (type != null)
					{
						try
						{
							root = settings.getInt(TYPE2ROOT_REP, type.ToLower(), root);
						}
						catch (CATSettingException)
						{
						}
					}
					return root;
				}
				
				public virtual int  getRootForCategory(System.String category)
				{
					int root = - 1;
					if (category != null)
					{
						try
						{
							root = settings.getInt(CATEGORY2ROOT_REP, category.ToLower(), root);
						}
						catch (CATSettingException)
						{
						}
					}
					return root;
				}
			}
			//End of class FolderClassificationUtils
		}
	}
	//End of package enovcwsinterfaces;
}
