using System;
using System.Collections;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region DummyDataSource Class

	/// <summary>
	/// A stand-in data source holding a given number of empty items; used to recreate the
	/// control hierarchy from view state when no real data source is present.
	/// </summary>
	internal sealed class DummyDataSource : ICollection
	{
		private int dataItemCount;

		/// <summary>
		/// Creates a data source of <paramref name="dataItemCount"/> null items.
		/// </summary>
		public DummyDataSource( int dataItemCount )
		{
			this.dataItemCount = dataItemCount;
		}

		/// <summary>
		/// Number of items.
		/// </summary>
		public int Count
		{
			get
			{
				return this.dataItemCount;
			}
		}

		/// <summary>
		/// Always false.
		/// </summary>
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The object itself.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Copies the (null) items into the array.
		/// </summary>
		public void CopyTo( Array array, int index )
		{
			for ( IEnumerator e = this.GetEnumerator(); e.MoveNext(); )
				array.SetValue( e.Current, index++ );
		}

		/// <summary>
		/// Returns an enumerator yielding <see cref="Count"/> nulls.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new DummyDataSourceEnumerator( this.dataItemCount );
		}

		private sealed class DummyDataSourceEnumerator : IEnumerator
		{
			private int count;
			private int index = -1;

			public DummyDataSourceEnumerator( int count )
			{
				this.count = count;
			}

			public object Current
			{
				get
				{
					return null;
				}
			}

			public bool MoveNext()
			{
				this.index++;
				return this.index < this.count;
			}

			public void Reset()
			{
				this.index = -1;
			}
		}
	}

	#endregion // DummyDataSource Class
}
