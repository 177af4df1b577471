/*
 * Wraps a Gen_User record and its linked employee, loading the user through Gen_UserDao by ID, by
 * login or by employee ID. Each loader replaces the held user and returns whether one was found.
 * Of the loaders, only LoadByLogin also fills Employee. The static methods pass password checks
 * and updates straight to the DAO.
 */
using System;
using System.Collections.Generic;
using integradbaccess.DataAccess;
using integradbaccess.Domain;

namespace Neo.classes.orh.user
{
	class NeoUser
	{
		public const int NO_EXISTS = -1;
		public const int RESTRICTED = 0;
		public const int READ = 1;
		public const int WRITE = 3;
		private Orh_Emp_Employee _employee;
		private Gen_User _user;

		public NeoUser()
        {
        }

		/// <summary>
		/// Replaces only the user; Employee keeps any earlier value until LoadEmployee is called.
		/// </summary>
		public bool Load(int userID)
		{
			_user = new Gen_UserDao().Load(userID);
			if (_user != null)
				return true;
			return false;
		}

		public bool LoadByLogin(String login)
		{
			Dictionary<String, Object> oProp = new Dictionary<string, object>();
			oProp.Add("Login", login);
			Dictionary<String, Object> joins = new Dictionary<string, object>();
			joins.Add("Employee", 2);
			// If several users match the login, the first in the list is kept.
			List<Gen_User> apoUsers = new Gen_UserDao().ListByProperties(oProp, joins);
			if (apoUsers.Count > 0)
				_user = apoUsers[0];
			else
				_user = null;
			if (_user != null)
			{
				LoadUserAditionalData();
				return true;
			}
			return false;
		}

		public bool LoadByEmployee(int employeeID)
		{
			Dictionary<String, Object> oProp = new Dictionary<string, object>();
			oProp.Add("EmpID", employeeID);
			// Employee is not filled here, unlike LoadByLogin.
			_user = new Gen_UserDao().Load(oProp);
			if (_user != null)
				return true;
			return false;
		}

		public void LoadUserAditionalData()
		{
			LoadEmployee();
		}

		public void LoadEmployee()
		{
			// Cleared first so a null user leaves Employee null instead of a value from an earlier
			// load.
			_employee = null;
			if (_user != null)
				_employee = _user.Employee;
		}

		/// <summary>
		/// Needs no loaded instance, since it queries the DAO directly.
		/// </summary>
		public static bool IsOkPasswordUser(string user, string pass)
		{
			return new Gen_UserDao().IsOkPasswordUser(user, pass);
		}

		public static bool UpdatePassword(int userID, string pass)
		{
			return new Gen_UserDao().UpdatePassword(userID, pass);
		}

		public Gen_User User
		{
			get { return _user; }
		}

		public Orh_Emp_Employee Employee
		{
			get { return _employee; }
		}
	}
}
