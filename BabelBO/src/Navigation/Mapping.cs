/*
 * Named navigation node whose target and backnode lists are created empty and returned by
 * reference, so callers fill them in place; only this assembly constructs it.
 */
using System.Collections.Generic;

namespace Vallalor.Babel.Navigation
{
	public class Mapping
	{
		private string name;
		private List<Target> targets = new List<Target>();
		private List<Backnode> backnodes = new List<Backnode>();

		internal Mapping(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return this.name; }
		}

		public List<Target> Targets
		{
			get { return this.targets; }
		}

		public List<Backnode> Backnodes
		{
			get { return this.backnodes; }
		}
	}
}
