/*
 * A form that lays out evenly spaced borehole positions along a chain of connected geometric lines
 * and then adds boreholes at those positions. The user builds the chain in `ListLine`, either one
 * line per single click in `addLine` or a whole connected run with `doubleClick`. Each change to
 * the chain or to the offset and spacing inputs calls `calculate`, which orders the chain with
 * `orderListLine` and rebuilds `points`. The confirm button then runs a `BackgroundWorker` that
 * adds a borehole at each point that `FindAltitud` resolves, reports progress, refreshes
 * line-bound boreholes and closes the form. Closing puts the terrain back into free camera mode
 * and re-enables the ribbon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Point = Microsoft.Xna.Framework.Point;

namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    public class HolesAlongLine :Form
	{
        /// <summary>
        /// Selected lines in chain order once `orderListLine` has run. For every line after the
        /// first, V1 lies within 0.01 of the previous line's V2.
        /// </summary>
        private System.Collections.Generic.List<Line> listLine = new System.Collections.Generic.List<Line>();
		/// <summary>
		/// Hole positions from the last `calculate`, rebuilt from scratch on every call and
		/// consumed by the background worker.
		/// </summary>
		private System.Collections.Generic.List<Microsoft.Xna.Framework.Vector3> points = new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector3>();

		public System.Collections.Generic.List<Microsoft.Xna.Framework.Vector3> Points {
			get {
				return points;
			}
			set {
				points = value;
			}
		}

		public System.Collections.Generic.List<Line> ListLine {
			get {
				return listLine;
			}
			set {
			    listLine = value;
			}
		}

		private Main Main;
		/// <summary>
		/// Set by `doubleClick` so that the single click arriving with a double click is swallowed
		/// by the next `addLine` call.
		/// </summary>
		private bool jumpSimpleClick;
		private BackgroundWorker BackgroundWorker;
		/// <summary>
		/// Head of the chain that `doubleClick` builds; its `Sun` links lead through the rest of
		/// the chain.
		/// </summary>
		private Line Lines;

		//tranforma de metro de pe
		double m2ft = 3.281;
		
		public HolesAlongLine(Main Main)
		{
			this.Main = Main;
			InitializeComponent();
			
		}
        
        /// <summary>
        /// Undo state is saved once, before any hole is added. The button is then disabled so a
        /// second run cannot start while the worker is busy; the form closes when the worker
        /// completes.
        /// </summary>
        void buttonX1_Click(object sender, EventArgs e)
        {
			this.Main.UndoRedoClass.save();
			//buffer para fazer todos os furos uma nica vez

			BackgroundWorker = new BackgroundWorker();
			BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
			BackgroundWorker.DoWork += BackgroundWorker_DoWork;
			BackgroundWorker.WorkerReportsProgress = true;
            BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            buttonX1.Enabled = false;
			BackgroundWorker.RunWorkerAsync ();

        }

        void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so the shared progress bar is updated here and not in
            // `DoWork`.
            this.Main.getProgressBarItem().Value = e.ProgressPercentage;
        }

        void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception ends the loop silently, so later points are skipped.
            // `RunWorkerCompleted` still runs, refreshes the lines and closes the form.
            try
            {
                //contando qunatos furos ja tem
                var cont = this.Main.getTerrain().BoreholesList.Count;
                var config = DatabaseExtraction.getDefaultBoreholesConfig(this.Main);
                // Progress is 100*i/max truncated to an int; with 20 points, i=5 reports 25. The
                // last report is below 100 and the completed handler resets it to 0.
                double max = points.Count();
                for (int i = 0; i < points.Count; i++)
                {
                    // Points that `GetXyzPosition` does not resolve on the terrain are skipped but
                    // still count toward progress.
                    var pos = FindAltitud.GetXyzPosition(Main, points[i]);
                    if (pos.founded)
                    {
                        //achando qual a linha mais prxima
                        int lineNumber = 1;
                        if (this.Main.getTerrain().BoreholesList.Count > 0)
                        {
                            // The new hole takes the line number of the closest existing borehole
                            // by 3D distance, raised to 1 if lower. The list is read again for
                            // each point.
                            lineNumber = this.Main.getTerrain().BoreholesList.Select(x => new {x = x, distance = Microsoft.Xna.Framework.Vector3.Distance(x.Position, pos.position)}).OrderBy(x => x.distance).First().x.LineNumber;
                            if (lineNumber < 1)
                                lineNumber = 1;
                        }
                        
                        //adicionando o furo
                        MouseEventsLeftButtonUp.AddBorehole(this.Main.getXNA(),pos, false, lineNumber, config);
                    }

                    //progresso
                    BackgroundWorker.ReportProgress((int) (100 * i / max));
                }

            }
            catch
            {
            }
        }

        void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Resets the shared progress bar before `updateAll` re-ties boreholes to lines and the
            // form closes.
            this.Main.getProgressBarItem().Value = 0;

			//atualizar os furos amarrados nas linhas
			LineBorehole.updateAll(Main);

			Close();
        }
        
		//fechando a janela
        void HolesAlongLine_FormClosed(object sender, FormClosedEventArgs e)
        {
        	// Runs however the form closes, including the automatic close after the worker
        	// finishes.
        	this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);

			//reabilitar os elementos de controle
			this.Main.setEnableRibbonControl(true);
		}
        
		//ordenando a lista de linhas
		private void orderListLine() {
			// Reorders `ListLine` into walking order, flipping V1 and V2 where needed so each line
			// starts where the previous one ends. A list of fewer than two lines is left as is.
			if(ListLine.Count < 2)
				return;

			//atualizando 
			ListLine.ForEach(x=>{
				// V1 and V2 are refreshed from the endpoint spheres before being compared or
				// swapped, because the later swaps only touch V1 and V2.
				x.V1 = x.p1.sphere.Position;
				x.V2 = x.p2.sphere.Position;
			});
			
			int counter = 0;
			var reference = ListLine[counter];
			var list = new System.Collections.Generic.List<Line>();
			bool test = true;
			Line root = null;
			// Finds an end of the chain: a line with no other line within 0.01 of its V1 or of its
			// V2. If every line is joined at both ends, as in a closed loop, the first line
			// becomes the root.
			while(test) {
				list = ListLine.Where(x=>  x != reference ).ToList();
				Line f1 =list.FirstOrDefault(x =>  Microsoft.Xna.Framework.Vector3.Distance(x.V1, reference.V1) < 0.01f || Microsoft.Xna.Framework.Vector3.Distance(x.V2, reference.V1) < 0.01f);
				Line f2 =list.FirstOrDefault(x =>  Microsoft.Xna.Framework.Vector3.Distance(x.V1, reference.V2) < 0.01f || Microsoft.Xna.Framework.Vector3.Distance(x.V2, reference.V2) < 0.01f);
				if(f1 == null || f2 == null){
				    //inverte
					if(f1 == null)
					{
						// The free end is already V1, so the root is kept as it is.
						root = reference;
						break;
					}
					else
					{
						// The free end is V2, so the root is flipped to make the walk start from
						// its free end.
						var v=reference.V2;
						reference.V2=reference.V1;
						reference.V1=v;
						root = reference;
						break;
					}
				}
				counter ++;
				if(counter >= ListLine.Count) {
					root = ListLine.First(); break;
				}
				reference = ListLine[counter];
			}

			System.Collections.Generic.List<Line> nl = new System.Collections.Generic.List<Line>();
			nl.Add(root);
			list = new System.Collections.Generic.List<Line>(ListLine); ;
			list = list.Where(x=> x != root).ToList();
			while(list.Count > 0) {
				// Each step takes a remaining line touching the current chain end. The lines are
				// expected to form one connected chain, as `addLine` and `doubleClick` build it.
				var near =list.FirstOrDefault(x =>  Microsoft.Xna.Framework.Vector3.Distance(x.V1, nl.Last().V2) < 0.01f || Microsoft.Xna.Framework.Vector3.Distance(x.V2, nl.Last().V2) < 0.01f);
			    //corrigindo ordem
				if(Microsoft.Xna.Framework.Vector3.Distance( near.V2,nl.Last().V2) < 0.01f)
				{
				    // The neighbour touches at its V2, so it is flipped to make its V1 the shared
				    // vertex.
				    var nn=near.V1;
					near.V1=near.V2;
					near.V2=nn;
				}
				nl.Add(near);
				list = list.Where(x=> x != near).ToList();
			}
			ListLine=nl;
		}
		
		//funcao de calculo para ignorar eventos de ativacao e fechamento de janela
		public void calculate() {
			// Rebuilds `points` along the ordered chain. The first hole sits offset from the chain
			// start, and the later holes are spaced along the path, with leftover distance carried
			// across corners. Errors are swallowed, which leaves `points` partly or fully empty.
			try {
				points = new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector3>();
				if(ListLine.Count <= 0)
					return;
			    //ordenando
				orderListLine();

				// Converts the input to meters; `m2ft` is 3.281 in feet mode, so 10 ft gives about
				// 3.05 m, and it is 1 in metric mode.
				var offsetM = (float)(offset.Value / m2ft);
				for(int li = 0; li < ListLine.Count; li++) {
					Line l =ListLine[li];
					

					// A line shorter than the remaining offset gets no hole; its length is
					// subtracted and the rest carries into the next line.
					Microsoft.Xna.Framework.Vector3 v1 = l.V2 - l.V1;
					
					//caso seja maior ou igual o comprimento da segunda linha
					if( v1.Length() < offsetM){
						offsetM -= v1.Length();
						continue;
					}
					
					var direcao = l.V2 - l.V1;
					direcao.Normalize();
						
					// With length 10, offset 2 and spacing 3, holes fall at 2, 5 and 8, and the
					// next candidate lands at 11. The spacing input's minimum of 0.1 keeps each
					// step moving forward.
					Microsoft.Xna.Framework.Vector3 primeiroFura = l.V1 + direcao*offsetM;
					while(Microsoft.Xna.Framework.Vector3.Distance(primeiroFura,l.V1) < Microsoft.Xna.Framework.Vector3.Distance(l.V1,l.V2) ) {
						points.Add(new Microsoft.Xna.Framework.Vector3(primeiroFura.X, primeiroFura.Y, primeiroFura.Z));
						primeiroFura = primeiroFura +  direcao * (float)(spacing.Value / m2ft);
					}
					// The overshoot past V2 becomes the next line's starting offset. In the
					// example above it is 11 - 10 = 1, so the next line's first hole is 1 m in and
					// the spacing holds around the corner.
					offsetM = Microsoft.Xna.Framework.Vector3.Distance(primeiroFura,l.V2);
				}
			}
			catch(Exception ex) {
			}
		}
		
		//verificando se esta passando o mouse por cima de uma linha
		public bool addLine(System.Drawing.Point e) {
			// Handles a single click at screen point `e` and returns true when the selection
			// changed. Every path ends by recalculating `points`.
			try {
				//verificando se esta passando o mouse por cima de uma linha
				if(jumpSimpleClick) {
					jumpSimpleClick = false;
					 return false;
				}
				//existe alguma linha?
				if(this.Main.getTerrain().GeometricalLines.Count == 0) {
					calculate();
					return false;
				}
			
				for(int i=0; i < this.Main.getTerrain().GeometricalLines.Count; i++) {
					Line vertex = this.Main.getTerrain().GeometricalLines[i];
					Microsoft.Xna.Framework.Vector3 v1 = vertex.p1.sphere.Position;
					Microsoft.Xna.Framework.Vector3 v2 = vertex.p2.sphere.Position;
			        
					// Degenerate lines shorter than 0.01 are skipped. Both projected endpoints
					// need depth below 1, and the click must fall within 15 pixels of the 2D
					// screen segment.
					if(Microsoft.Xna.Framework.Vector3.Distance(v1, v2) > 0.01f) {
						v1 = this.Main.getXNA().getProjectedPointFromRealToScreen(v1);
						v2 = this.Main.getXNA().getProjectedPointFromRealToScreen(v2);
						if((v1.Z < 1 && v2.Z < 1) == true) {
							if(Mathes.verifyIfPointIsInsideLineSegment(new Microsoft.Xna.Framework.Vector3(v1.X, v1.Y, 0), new Microsoft.Xna.Framework.Vector3(v2.X, v2.Y, 0), new Microsoft.Xna.Framework.Vector3(e.X, e.Y, 0), 15)) {
								//se a lista esta vazia
								if(ListLine.Count == 0)
								{
									ListLine.Add(vertex);
									calculate();
									return true;
								}
			
			
								//caso esteja tirando a linha selecionada
								if(ListLine.Any(x=>x == vertex)) {
									// Clicking a selected line truncates the selection just before
									// it, dropping that line and everything after it.
									var newList = new System.Collections.Generic.List<Line>();
									for(int j = 0 ; j < ListLine.Count; j++) {
										if(ListLine[j] == vertex)
											break;
										newList.Add(ListLine[j]);
									}
									ListLine = newList;
									calculate();
									return true;
								}
			
								//se s ouver a primeira
								if(ListLine.Count == 1) {
									Line first =ListLine[0];
									// A second line is accepted only if it shares an endpoint with
									// the first. Otherwise the search goes on with the next
									// geometric line.
									if(Microsoft.Xna.Framework.Vector3.Distance(vertex.p1.sphere.Position, first.p1.sphere.Position) < 0.01f || Microsoft.Xna.Framework.Vector3.Distance(vertex.p1.sphere.Position, first.p2.sphere.Position) < 0.01f ||Microsoft.Xna.Framework.Vector3.Distance(vertex.p2.sphere.Position, first.p1.sphere.Position) < 0.01f || Microsoft.Xna.Framework.Vector3.Distance(vertex.p2.sphere.Position, first.p2.sphere.Position) < 0.01f){
										ListLine.Add(vertex);
										calculate();
										return true;
									}
									continue;
								}
								// The vertex shared by the last two selected lines is found first;
								// the other end of the last line is the open end where a new line
								// may attach.
								Line lastLine = ListLine.Last();
								Line lastLinePlusOne=ListLine[ListLine.Count-2];
								Microsoft.Xna.Framework.Vector3 outherIntersection = default(Microsoft.Xna.Framework.Vector3);
								
								//se forml as duas concectando
								bool connectOne = false;
			
								// Uses a 0.015 tolerance, wider than the 0.01 used elsewhere. If
								// several endpoint pairs match, the last matching test wins.
								if(Microsoft.Xna.Framework.Vector3.Distance(lastLinePlusOne.p1.sphere.Position, lastLine.p1.sphere.Position) < 0.015f) {
									outherIntersection = lastLine.p2.sphere.Position;
									connectOne = true;
								}
								if(Microsoft.Xna.Framework.Vector3.Distance(lastLinePlusOne.p1.sphere.Position, lastLine.p2.sphere.Position) < 0.015f) {
									outherIntersection = lastLine.p1.sphere.Position;
									connectOne = true;
								}
								if(Microsoft.Xna.Framework.Vector3.Distance(lastLinePlusOne.p2.sphere.Position, lastLine.p1.sphere.Position) < 0.015f) {
									outherIntersection = lastLine.p2.sphere.Position;
									connectOne = true;
								}
								if(Microsoft.Xna.Framework.Vector3.Distance(lastLinePlusOne.p2.sphere.Position, lastLine.p2.sphere.Position) < 0.015f) {
									outherIntersection = lastLine.p1.sphere.Position;
									connectOne = true;
								}
								//caso no tenham conexo  efetuado o clculo
								if(!connectOne){ 
									calculate();
									return false;
								}
								
			
								// The clicked line is appended only if one of its endpoints meets
								// the open end, so the selection stays a single chain.
								if((Microsoft.Xna.Framework.Vector3.Distance(vertex.p1.sphere.Position, outherIntersection) < 0.015f || Microsoft.Xna.Framework.Vector3.Distance(vertex.p2.sphere.Position, outherIntersection) < 0.015f) == true) {
									ListLine.Add(vertex);
									calculate();
									return true;
								}
								
							}
						}
					}
				}
				calculate();
				return false;
			}catch {
				calculate();
				return false;
			}
		}

		//janela aberta
		void HolesAlongLine_Load(object sender, EventArgs e)
		{
			//*******************************
			//verificando se esta no sistema metrico
			if(this.Main.getConfiguration().IsMetric)
			{
				// In metric mode the inputs are already in meters and the labels keep their text.
				m2ft = 1;
				return;
			}
			
			//trocando a palavra para mostrar em feet
			label5.Text = label5.Text.Replace("m","ft");
			// In feet mode every "m" in both label texts becomes "ft".
			label1.Text = label1.Text.Replace("m","ft");

		}
		
		//alterando valores
		void spacing_ValueChanged(object sender, EventArgs e)
		{
			calculate();
		}
		void offset_ValueChanged(object sender, EventArgs e)
		{
			calculate();
		}
		
		
		//teste de os filhos do line estao corretos
		public void doubleClick(System.Drawing.Point e) {
			// Selects the whole run of lines connected to the double-clicked line and links them
			// through `Sun`. `jumpSimpleClick` is then set so the following single click is
			// ignored.
			try {
				//existe alguma linha?
				if(this.Main.getTerrain().GeometricalLines.Count == 0)
					return;
				
				//procurando alguma linha que pode ser selecao
				Line lineSel = null;

				
				//atualizando 
				this.Main.getTerrain().GeometricalLines.ForEach(x=>{
					x.V1 = x.p1.sphere.Position;
					x.V2 = x.p2.sphere.Position;
				});
				
			    //limpando a lista de filhos
				for(int i=0; i < this.Main.getTerrain().GeometricalLines.Count; i++) {
					// All `Sun` links are cleared first, so only the chain built below carries
					// links.
					this.Main.getTerrain().GeometricalLines[i].Sun = null;
				}
			
			    //procurando linha mais prxima
				for(int i=0; i < this.Main.getTerrain().GeometricalLines.Count; i++) {
					Microsoft.Xna.Framework.Vector3 v1 = this.Main.getTerrain().GeometricalLines[i].V1;
					Microsoft.Xna.Framework.Vector3 v2 = this.Main.getTerrain().GeometricalLines[i].V2;
					
					if(Microsoft.Xna.Framework.Vector3.Distance(v1, v2) > 0.01f) {
						v1 = this.Main.getXNA().getProjectedPointFromRealToScreen(v1);
						v2 = this.Main.getXNA().getProjectedPointFromRealToScreen(v2);
						// Unlike `addLine`, a projected depth below 1 at either endpoint is enough
						// here.
						if((v1.Z < 1 || v2.Z < 1)) {
							if(Mathes.verifyIfPointIsInsideLineSegment(new Microsoft.Xna.Framework.Vector3(v1.X, v1.Y, 0), new Microsoft.Xna.Framework.Vector3(v2.X, v2.Y, 0), new Microsoft.Xna.Framework.Vector3(e.X, e.Y, 0), 15)) {
								lineSel = this.Main.getTerrain().GeometricalLines[i];
								break;
							}
						}
					}
				}
			
				System.Collections.Generic.List<Line> listLines;
				
				//caso tenha selecionado alguma linha procurar sua descendencia
				if(lineSel != null) {
				
					//atualizando linha selecionada
					Lines = lineSel;
				
					listLines = new System.Collections.Generic.List<Line>(){Lines};
				

					var tempV = new Microsoft.Xna.Framework.Vector3(Lines.V2.X, Lines.V2.Y, Lines.V2.Z);
					Line tempL = Lines;
					bool addOut = true;
					// Walks forward from the selected line's V2. Each step takes the first
					// unvisited line touching the current vertex, links it as the previous line's
					// `Sun`, and moves to its far end. The walk stops when no unvisited neighbour
					// remains.
					while(addOut) {
						addOut = false;
						if(Main.getTerrain().GeometricalLines.Any(x => ((Microsoft.Xna.Framework.Vector3.Distance(x.V1, tempV) < 0.01f || Microsoft.Xna.Framework.Vector3.Distance(x.V2, tempV) < 0.01f) && !listLines.Any(p => p == x)))) {
							addOut = true;
							Line o = Main.getTerrain().GeometricalLines.First(x => ((Microsoft.Xna.Framework.Vector3.Distance(x.V1, tempV) < 0.01f || Microsoft.Xna.Framework.Vector3.Distance(x.V2, tempV) < 0.01f) && !listLines.Any(p => p == x)));
							if(Microsoft.Xna.Framework.Vector3.Distance(o.V1, tempV) < 0.01f) {
								listLines.Add(o);
								tempL.Sun = o;
								tempL = o;
								tempV = o.V2;
							} else if(Microsoft.Xna.Framework.Vector3.Distance(o.V2, tempV) < 0.01f) {
								listLines.Add(o);
								tempL.Sun = o;
								tempL = o;
								tempV = o.V1;
							}
						}
					}
				
				
				
					// Walks backward from the selected line's V1, prepending each found line as
					// the new head `Lines`. Its `Sun` is the previous head, so the links run from
					// the far back end through to the forward end.
					tempV = new Microsoft.Xna.Framework.Vector3(Lines.V1.X, Lines.V1.Y, Lines.V1.Z);
					tempL = Lines;
					addOut = true;
					while(addOut) {
						addOut = false;
						if(Main.getTerrain().GeometricalLines.Any(x => ((Microsoft.Xna.Framework.Vector3.Distance(x.V1, tempV) < 0.01f || Microsoft.Xna.Framework.Vector3.Distance(x.V2, tempV) < 0.01f) && !listLines.Any(p => p == x)))) {
							addOut = true;
							Line o = Main.getTerrain().GeometricalLines.First(x => ((Microsoft.Xna.Framework.Vector3.Distance(x.V1, tempV) < 0.01f || Microsoft.Xna.Framework.Vector3.Distance(x.V2, tempV) < 0.01f) && !listLines.Any(p => p == x)));

							if(Microsoft.Xna.Framework.Vector3.Distance(o.V1, tempV) < 0.01f) {
								// `getAllFamily` always starts with the current `Lines`, so
								// `family.First()` is the old head.
								System.Collections.Generic.List<Line> family=getAllFamily();
								Lines=o;
								Lines.Sun=family.Count>0?family.First():null;
							
								
								listLines.Add(o);
								tempL = o;
								tempV = o.V2;
							} else if(Microsoft.Xna.Framework.Vector3.Distance(o.V2, tempV) < 0.01f) {
								System.Collections.Generic.List<Line> family=getAllFamily();
								Lines=o;
								Lines.Sun=family.Count>0?family.First():null;
								
								listLines.Add(o);
								tempL = o;
								tempV = o.V1;
							}
						}
					}
				
					// The list holds the selected line, then the forward lines, then the backward
					// lines. `calculate` reorders it through `orderListLine`.
					ListLine = listLines;
				}
				
				//liberar simple click
				jumpSimpleClick = true;

				calculate();
			}
			catch(Exception ex) {
				
			}
		}
		
		//funcao de retorno da linha de sum tamanho e posicao da anterior
		private System.Collections.Generic.List<Line> getAllFamily() {
			// Collects the chain from `Lines` by following `Sun`. It stops at null or on returning
			// to `Lines`, so a looped chain is listed once.
			System.Collections.Generic.List<Line> tempListLine = new System.Collections.Generic.List<Line>();
			tempListLine.Add(Lines);
			for(Line sun=Lines;sun.Sun != null && sun.Sun != Lines; sun=sun.Sun) {
				tempListLine.Add(sun.Sun);
			}
			return tempListLine;
		}
		
		/// <summary>
		/// Disposes resources used by this form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container, which holds `timer1`.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HolesAlongLine));
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.offset = new DevComponents.Editors.DoubleInput();
            this.label5 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.spacing = new DevComponents.Editors.DoubleInput();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.offset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonX1
            // 
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Symbol = "\uF00C";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // offset
            // 
            // 
            // 
            // 
            resources.ApplyResources(this.offset, "offset");
            this.offset.AllowEmptyState = false;
            this.offset.BackgroundStyle.Class = "DateTimeInputBackground";
            this.offset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.offset.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("offset.ButtonCalculator.DisplayPosition")));
            this.offset.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("offset.ButtonCalculator.Image")));
            this.offset.ButtonCalculator.Text = resources.GetString("offset.ButtonCalculator.Text");
            this.offset.ButtonCalculator.Tooltip = resources.GetString("offset.ButtonCalculator.Tooltip");
            // 
            // 
            // 
            this.offset.ButtonClear.DisplayPosition = ((int)(resources.GetObject("offset.ButtonClear.DisplayPosition")));
            this.offset.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("offset.ButtonClear.Image")));
            this.offset.ButtonClear.Text = resources.GetString("offset.ButtonClear.Text");
            this.offset.ButtonClear.Tooltip = resources.GetString("offset.ButtonClear.Tooltip");
            // 
            // 
            // 
            this.offset.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("offset.ButtonCustom.DisplayPosition")));
            this.offset.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("offset.ButtonCustom.Image")));
            this.offset.ButtonCustom.Text = resources.GetString("offset.ButtonCustom.Text");
            this.offset.ButtonCustom.Tooltip = resources.GetString("offset.ButtonCustom.Tooltip");
            // 
            // 
            // 
            this.offset.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("offset.ButtonCustom2.DisplayPosition")));
            this.offset.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("offset.ButtonCustom2.Image")));
            this.offset.ButtonCustom2.Text = resources.GetString("offset.ButtonCustom2.Text");
            this.offset.ButtonCustom2.Tooltip = resources.GetString("offset.ButtonCustom2.Tooltip");
            // 
            // 
            // 
            this.offset.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("offset.ButtonDropDown.DisplayPosition")));
            this.offset.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("offset.ButtonDropDown.Image")));
            this.offset.ButtonDropDown.Text = resources.GetString("offset.ButtonDropDown.Text");
            this.offset.ButtonDropDown.Tooltip = resources.GetString("offset.ButtonDropDown.Tooltip");
            // 
            // 
            // 
            this.offset.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("offset.ButtonFreeText.DisplayPosition")));
            this.offset.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("offset.ButtonFreeText.Image")));
            this.offset.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.offset.ButtonFreeText.Text = resources.GetString("offset.ButtonFreeText.Text");
            this.offset.ButtonFreeText.Tooltip = resources.GetString("offset.ButtonFreeText.Tooltip");
            this.offset.Increment = 1D;
            this.offset.MaxValue = 100D;
            this.offset.MinValue = 0D;
            this.offset.Name = "offset";
            this.offset.ShowUpDown = true;
            this.offset.ValueChanged += new System.EventHandler(this.offset_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // timer1
            // 
            this.timer1.Interval = 1;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // spacing
            // 
            // 
            // 
            // 
            resources.ApplyResources(this.spacing, "spacing");
            this.spacing.AllowEmptyState = false;
            this.spacing.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.spacing.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("spacing.ButtonCalculator.DisplayPosition")));
            this.spacing.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("spacing.ButtonCalculator.Image")));
            this.spacing.ButtonCalculator.Text = resources.GetString("spacing.ButtonCalculator.Text");
            this.spacing.ButtonCalculator.Tooltip = resources.GetString("spacing.ButtonCalculator.Tooltip");
            // 
            // 
            // 
            this.spacing.ButtonClear.DisplayPosition = ((int)(resources.GetObject("spacing.ButtonClear.DisplayPosition")));
            this.spacing.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("spacing.ButtonClear.Image")));
            this.spacing.ButtonClear.Text = resources.GetString("spacing.ButtonClear.Text");
            this.spacing.ButtonClear.Tooltip = resources.GetString("spacing.ButtonClear.Tooltip");
            // 
            // 
            // 
            this.spacing.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("spacing.ButtonCustom.DisplayPosition")));
            this.spacing.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("spacing.ButtonCustom.Image")));
            this.spacing.ButtonCustom.Text = resources.GetString("spacing.ButtonCustom.Text");
            this.spacing.ButtonCustom.Tooltip = resources.GetString("spacing.ButtonCustom.Tooltip");
            // 
            // 
            // 
            this.spacing.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("spacing.ButtonCustom2.DisplayPosition")));
            this.spacing.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("spacing.ButtonCustom2.Image")));
            this.spacing.ButtonCustom2.Text = resources.GetString("spacing.ButtonCustom2.Text");
            this.spacing.ButtonCustom2.Tooltip = resources.GetString("spacing.ButtonCustom2.Tooltip");
            // 
            // 
            // 
            this.spacing.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("spacing.ButtonDropDown.DisplayPosition")));
            this.spacing.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("spacing.ButtonDropDown.Image")));
            this.spacing.ButtonDropDown.Text = resources.GetString("spacing.ButtonDropDown.Text");
            this.spacing.ButtonDropDown.Tooltip = resources.GetString("spacing.ButtonDropDown.Tooltip");
            // 
            // 
            // 
            this.spacing.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("spacing.ButtonFreeText.DisplayPosition")));
            this.spacing.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("spacing.ButtonFreeText.Image")));
            this.spacing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spacing.ButtonFreeText.Text = resources.GetString("spacing.ButtonFreeText.Text");
            this.spacing.ButtonFreeText.Tooltip = resources.GetString("spacing.ButtonFreeText.Tooltip");
            this.spacing.Increment = 0.1D;
            this.spacing.MaxValue = 100D;
            this.spacing.MinValue = 0.1D;
            this.spacing.Name = "spacing";
            this.spacing.ShowUpDown = true;
            this.spacing.Value = 3D;
            this.spacing.ValueChanged += new System.EventHandler(this.spacing_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // HolesAlongLine
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.spacing);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.offset);
            this.Controls.Add(this.label5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HolesAlongLine";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HolesAlongLine_FormClosed);
            this.Load += new System.EventHandler(this.HolesAlongLine_Load);
            ((System.ComponentModel.ISupportInitialize)(this.offset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.ButtonX buttonX1;
		/// <summary>
		/// Offset of the first hole from the chain start, 0 to 100, in meters or feet as set on
		/// load.
		/// </summary>
		private DevComponents.Editors.DoubleInput offset;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Distance between holes, 0.1 to 100 with a default of 3, in the same unit as the offset.
		/// </summary>
		private DevComponents.Editors.DoubleInput spacing;
		private System.Windows.Forms.Label label2;
	}
}
