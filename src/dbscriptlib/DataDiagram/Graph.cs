using System;
using System.Collections.Generic;

namespace dbscriptlib.DataDiagram
{
	/// <summary>
	/// Grafiek = verzameling van tabellen met relaties ertussenin, resulterend uit 1 selectie in
	///		de verkenner. Om te versimpelen bevat het geen verwijzingen naar de Selection waaraan hij
	///		toegekend is.
	/// </summary>
	public class Graph
	{
		public const float DefaultDamping = 0.8f;
		public const float DefaultTimestep = 0.1f;
		public const float DefaultAttraction = 2.0f;
		public const float DefaultRepulsion = 0.1f;

		#region Properties

		public List<Table> Tables
		{
			get { return tables; }
		}

		public List<Relation> Relations
		{
			get { return relations; }
		}

		#endregion Properties

		/// <summary>
		/// levert een uniek id voor deze grafiek.
		/// </summary>
		private int iGraph = 0;

		private List<Table> tables = new List<Table>();
		private List<Relation> relations = new List<Relation>();
		private Calculator<float> c = new FloatCalculator();

		/// <summary>
		/// Hoeveel iteraties er zijn geweest.
		/// </summary>
		private int uRun = 0;

		// parameters gebruikt bij de berekening
		private float fInitDamping = DefaultDamping,
			fDamping = DefaultDamping,
			fTimestep = DefaultTimestep,
			fAttraction = DefaultAttraction,
			fRepulsion = DefaultRepulsion;

		/// <summary>
		/// Spul-constructor.
		/// </summary>
		private Graph()
		{
		}

		/// <summary>
		/// Constructor voor instantiatie.
		/// </summary>
		/// <param name="i"></param>
		public Graph(int i)
		{
			this.iGraph = i;
		}

		public override string ToString()
		{
			// An empty graph has no first table, so only the count is given.
			return (tables.Count > 0 ? tables[0].Name : "") + " [" + tables.Count.ToString() + "]";
		}
		
		/// <summary>
		/// Reset de positie van de tabellen naar rechts naar boven.
		/// </summary>
		public void ResetPositions()
		{
			// Only Y is laid out; tables start at 1, 2, 3... in list order.
			int y = 1;
			foreach (Table t in tables)
			{
				t.Y = y++;
				t.ResetVelocity(this.c);
			}

			this.fDamping = this.fInitDamping;
			this.uRun = 0;
		}

		public void InitializeCalculation()
		{
			InitializeCalculation(Graph.DefaultDamping, Graph.DefaultTimestep, Graph.DefaultAttraction, Graph.DefaultRepulsion);
		}

		public void InitializeCalculation(float fDamping, float fTimestep, float fAttraction, float fRepulsion)
		{
			this.ResetPositions();
			this.uRun = 0;
			// Both the running and the initial damping are set, so a later ResetPositions restores
			// this value.
			this.fInitDamping = this.fDamping = fDamping;
			this.fTimestep = fTimestep;
			this.fAttraction = fAttraction;
			this.fRepulsion = fRepulsion;
		}
		public float Damping { get { return fInitDamping; } }
		public float Timestep { get { return this.fTimestep; } }
		public float Attraction { get { return this.fAttraction; } }
		public float Repulsion { get { return this.fRepulsion; } }

		/// <summary>
		/// Herhaalt berekeningen voor 1 t == timestep. Geeft de som van de snelheidsquadraten voor de
		/// tabellen terug.
		/// </summary>
		/// <returns></returns>
		public float IterateCalculation(out float miny, out float maxy)
		{
			var sum = 0.0f;
			miny = 0.0f;
			maxy = 0.0f;

			foreach (Table t in tables)
			{
				var vresult = new Vector2<float>(this.c);
				foreach (Table oth in tables)
				{
					// bereken de aantrekkings + afstotingskracht van alle tabellen op t
					// dit is een Vector2; dit wordt zijn nieuwe 'velocity'
					
					var v = CalcForce(t, oth);
					// Forces that came out NaN or infinite are dropped rather than poisoning the
					// sum.
					if (!Single.IsNaN(v.y) && !Single.IsInfinity(v.y))
						vresult += v;
				}

				// het resultaat is de nieuwe velocity (snelheid van verplaatsing)
				t.vel = vresult * (this.fTimestep * this.fDamping);

				sum += t.vel.Length2();
			}


			if (tables.Count > 0)
			{
				miny = tables[0].Y;
				maxy = tables[0].Y;

				foreach (Table t in tables)
				{
					// Min and max are taken before the move, so they describe the positions this
					// iteration started from.
					if (t.Y < miny)
						miny = t.Y;
					if (t.Y > maxy)
						maxy = t.Y;

					// pas de positie aan a.d.h.v. snelheid * timestep (= afstand)
					var tmp = t.Y + t.vel.y;
					
					if (!Single.IsNaN(tmp))	//de floats kunnen indicatoren voor fouten bevatten
						t.Y = tmp;
				}
			}
			uRun++;

			// Decays damping geometrically, e.g. after 100 runs 0.8 * 0.99^100 ≈ 0.29, so the
			// layout settles.
			this.fDamping *= 0.99f;		// met iedere iteratie stuit het graaf wat minder
			return sum;
		}
		private Vector2<float> CalcForce(Table t, Table oth)
		{
			// als het dezelfde tabel is, dan levert dat nul-vervoer op
			if (System.Object.ReferenceEquals(t, oth))
				return new Vector2<float>(this.c);

			// stel dat oth "erboven ligt"; positief of 
			// negatief--> oth - t = "positief" / "negatief"
			var fDeltaY = oth.Y - t.Y;
			// Clamps very large gaps: beyond 10000 the distance is treated as 1000 with the same
			// sign.
			if (Math.Abs(fDeltaY) > 10000f)
				fDeltaY = 1000 * Math.Sign(fDeltaY);
	
			// als er een relatie tussen de tabellen is, dan zijn ze aantrekking aan
			// elkaar onderhevig

			if (ExistsRelation(t, oth))
				return new Vector2<float>(this.c, 0, (fDeltaY * fAttraction));

			// de level is nog steeds gelijk, dan levert niet dan niks op
			if (t.Level == oth.Level)
				return new Vector2<float>(this.c);

			// als level-verschil niet 0 is en er is geen relatie in die level zitten

			// At the very same Y the level order picks the side, so the two tables move apart.
			if (Math.Abs(fDeltaY) < 0.1f)
				fDeltaY = 0.1f * (fDeltaY != 0 ? Math.Sign(fDeltaY) : Math.Sign(oth.Level - t.Level));
			int deltalevel = oth.Level - t.Level;
			try
			{
				// Repulsion acts only between unrelated tables on adjacent levels; e.g. repulsion
				// 0.1 at distance 2 gives 0.05 pushing away.
				if (deltalevel == 1 || deltalevel == -1)
				{
					// tabellen die een niveau naast elkaar zitten worden afgestoten met kracht
					// evenredig aan 1/afstand
					return new Vector2<float>(this.c, 0, this.fRepulsion / -fDeltaY);
				}
				else
				{
					// oth zit meer dan een niveau van t af
					return new Vector2<float>(this.c);
				}
			}
			catch
			{
				return new Vector2<float>(this.c);
			}
		}

		private bool ExistsRelation(Table t, Table oth)
		{
			// One-directional: only t's own related-table list is checked.
			return t.RelTables.Contains(oth);
		}

		#region Public member functions

		public Table TableFromId(string uId)
		{
			foreach (Table t in this.tables)
				if (String.Compare(t.Objid, uId, true) == 0)
					return t;
			return null;
		}

		#endregion Public member functions
	}
}
