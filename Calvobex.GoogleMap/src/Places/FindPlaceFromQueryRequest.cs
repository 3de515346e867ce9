/*
 * Describes a place lookup by free-text query, holding the requested fields, the query and a
 * location bias, with an optional result culture for the PlaceRequest base. Each member forwards
 * to rusmy.qsmdf with its own numeric id. Only the Fields accessors and ToJson also pass their
 * MethodBase; the others pass null.
 */
using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.GeoData;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Calvobex.GoogleMap.Places
{
	public class FindPlaceFromQueryRequest : PlaceRequest
	{
		private List<string> jeuhr;
		private string jeuhu;
		private object jeuht;

		public List<string> Fields
		{
			get
			{
				return (List<string>) rusmy.qsmdf(2090761,
					MethodBase.GetMethodFromHandle(MethodBase.
					GetCurrentMethod().MethodHandle,
					GetType().TypeHandle), this, null);
			}
			set
			{
				object[] args = new object[1] { value };
				rusmy.qsmdf(2090775,
					MethodBase.GetMethodFromHandle(MethodBase.
					GetCurrentMethod().MethodHandle,
					GetType().TypeHandle), this, args);
			}
		}

		public string Query
		{
			get
			{
				return (string) rusmy.qsmdf(2090865, null, this, null);
			}
			set
			{
				object[] args = new object[1] { value };
				rusmy.qsmdf(2090840, null, this, args);
			}
		}

		public object LocationBias
		{
			get
			{
				return (object) rusmy.qsmdf(2089147, null, this, null);
			}
			set
			{
				object[] args = new object[1] { value };
				rusmy.qsmdf(2089090, null, this, args);
			}
		}

		public FindPlaceFromQueryRequest(List<string> fields,
			string query, object locationBias,
			ECultureType? preferredCultureInResults = null)
			: base(preferredCultureInResults)
		{
			// The base constructor runs first. The three values are then stored in the order
			// Fields, Query, LocationBias, each through its setter.
			this.Fields = fields;
			this.Query = query;
			this.LocationBias = locationBias;

			return;
		}

		public override void Validate()
		{
			rusmy.qsmdf(2089197, null, this, null);
		}

		internal override string ToJson(uint level)
		{
			object[] args = new object[1] { level };
			// The uint level is boxed into the argument array, and a null result yields a null
			// string.
			return (string) rusmy.qsmdf(2089014,
				MethodBase.GetMethodFromHandle(MethodBase.
				GetCurrentMethod().MethodHandle,
				GetType().TypeHandle), this, args);
		}
	}
}
