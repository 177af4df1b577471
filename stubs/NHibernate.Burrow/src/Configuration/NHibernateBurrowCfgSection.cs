// Stand-in for the outside library NHibernate.Burrow (not served by any registry): the
// application configuration section "NHibernate.Burrow" that names each persistence unit's
// NHibernate file: <persistenceUnits><add name="PersistenceUnit" nh-config-file="hibernate.cfg.xml"/></persistenceUnits>
using System.Configuration;

namespace NHibernate.Burrow.Configuration
{
	public class NHibernateBurrowCfgSection : ConfigurationSection
	{
		internal static NHibernateBurrowCfgSection GetInstance()
		{
			return ConfigurationManager.GetSection("NHibernate.Burrow") as NHibernateBurrowCfgSection;
		}

		[ConfigurationProperty("persistenceUnits", IsDefaultCollection = false)]
		[ConfigurationCollection(typeof(PersistenceUnitElement))]
		public PersistenceUnitElementCollection PersistenceUnits
		{
			get { return (PersistenceUnitElementCollection)this["persistenceUnits"]; }
		}
	}

	public class PersistenceUnitElementCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new PersistenceUnitElement();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((PersistenceUnitElement)element).Name;
		}
	}

	public class PersistenceUnitElement : ConfigurationElement
	{
		[ConfigurationProperty("name", IsRequired = true, IsKey = true)]
		public string Name
		{
			get { return (string)this["name"]; }
		}

		[ConfigurationProperty("nh-config-file", IsRequired = true)]
		public string NHConfigFile
		{
			get { return (string)this["nh-config-file"]; }
		}
	}
}
