/*
 * Event data for one item: name, title and description are fixed at construction, while the
 * Enabled flag stays writable so handlers can change it afterwards.
 */
using System;

namespace AddOnStore
{
	class ItemEventArgs : EventArgs
	{
		bool enabled;

		readonly string name;

		readonly string title;

		readonly string description;

		internal bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		internal string Name
		{
			get
			{
				return name;
			}
		}

		internal string Title
		{
			get
			{
				return title;
			}
		}

		internal string Description
		{
			get
			{
				return description;
			}
		}

		/// <summary>
		/// Name-only form leaves title and description null and Enabled false.
		/// </summary>
		internal ItemEventArgs(string name)
		{
			this.name = name;
		}

		internal ItemEventArgs(string name, string title, string description, bool enabled)
		{
			this.name = name;
			this.title = title;
			this.description = description;
			Enabled = enabled;
		}
	}
}
