// Stand-in for the outside library NHibernate.Burrow (not served by any registry): the
// environment that reads each persistence unit's NHibernate file and keeps its session factory.
using System;
using System.Collections.Generic;
using System.IO;
using NHibernate.Burrow.Configuration;

namespace NHibernate.Burrow
{
	public interface IFrameworkEnvironment
	{
		NHibernate.Cfg.Configuration GetNHConfig(string persistenceUnitName);
		void ShutDown();
		void Start();
		void RebuildSessionFactories();
	}

	internal class FrameworkEnvironment : IFrameworkEnvironment
	{
		internal static readonly FrameworkEnvironment Instance = new FrameworkEnvironment();

		private readonly object sync = new object();
		private List<KeyValuePair<string, NHibernate.Cfg.Configuration>> units;
		private ISessionFactory sessionFactory;

		public NHibernate.Cfg.Configuration GetNHConfig(string persistenceUnitName)
		{
			lock (sync)
			{
				if (units == null)
					Start();
				foreach (KeyValuePair<string, NHibernate.Cfg.Configuration> unit in units)
					if (unit.Key == persistenceUnitName)
						return unit.Value;
				throw new ArgumentException("Unknown persistence unit: " + persistenceUnitName);
			}
		}

		public void ShutDown()
		{
			lock (sync)
			{
				if (sessionFactory != null)
					sessionFactory.Dispose();
				sessionFactory = null;
				units = null;
			}
		}

		/// <summary>Reads the persistence units from the application's configuration file and their NHibernate files.</summary>
		public void Start()
		{
			lock (sync)
			{
				var read = new List<KeyValuePair<string, NHibernate.Cfg.Configuration>>();
				NHibernateBurrowCfgSection section = NHibernateBurrowCfgSection.GetInstance();
				if (section != null)
					foreach (PersistenceUnitElement unit in section.PersistenceUnits)
						read.Add(Read(unit.Name, unit.NHConfigFile));
				else
					read.Add(Read("PersistenceUnit", "hibernate.cfg.xml"));
				units = read;
			}
		}

		public void RebuildSessionFactories()
		{
			lock (sync)
			{
				if (units == null)
					Start();
				if (sessionFactory != null)
					sessionFactory.Dispose();
				sessionFactory = units[0].Value.BuildSessionFactory();
			}
		}

		internal ISessionFactory GetSessionFactory()
		{
			lock (sync)
			{
				if (sessionFactory == null)
					RebuildSessionFactories();
				return sessionFactory;
			}
		}

		private static KeyValuePair<string, NHibernate.Cfg.Configuration> Read(string name, string file)
		{
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
			return new KeyValuePair<string, NHibernate.Cfg.Configuration>(name, new NHibernate.Cfg.Configuration().Configure(path));
		}
	}
}
