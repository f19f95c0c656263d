using System;
using System.Collections;
using System.Collections.Generic;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// This class contains the Subproject (ExternalProject) infornation
	/// </summary>
	[Serializable()]
	public class SubprojectsInfo:SortedList
	{
		/// <summary>
		/// creates an empty instance of this class
		/// </summary>
		public SubprojectsInfo()
			:base()
		{
		}
	}

	/// <summary>
	/// Carries the subproject list so a caller can see which projects were involved.
	/// </summary>
	public class SubprojectNotFoundException : Exception
	{
		public SubprojectsInfo Projects;
		public SubprojectNotFoundException(SubprojectsInfo projects)
		{
			this.Projects = projects;
		}
		public override string Message
		{
			get
			{
				return "Subrojects not found";
			}
		}
	}
}
