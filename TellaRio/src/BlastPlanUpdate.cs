using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace TellaRio
{
    /// <summary>
    /// Reads the blast plan a programming unit exported and writes edited units back, through the
    /// XMLExporter classes. A plan holding one unit is an XMLBlastPlanSingle document (no serial);
    /// several units make an XMLBlastPlanMultiple. Programmed and Unprogrammed hold the walked
    /// detonators by their programmed flag, Added the added ones; a skipped detonator has the
    /// delay "SKIP". The CRC is not computed: the unit's algorithm is not known here.
    /// </summary>
    public class BlastPlanUpdate
    {
        private const string Skip = "SKIP";

        private static readonly string[] lists = { "PUs", "Programmed", "Unprogrammed", "Added" };

        /// <summary>
        /// The unit of a single-unit plan, or the first unit of a multiple one. Walked detonators
        /// come back in rank order; an empty Path element gives a null path.
        /// </summary>
        public PU readBlastPlan(string file)
        {
            XDocument document = XDocument.Load(file);
            XNamespace json = "http://james.newtonking.com/projects/json";
            document.Root.Add(new XAttribute(XNamespace.Xmlns + "json", json.NamespaceName));
            // Marks the list elements, so that a list of one still reads as a list.
            foreach (XElement element in document.Root.Descendants().Where(x => lists.Contains(x.Name.LocalName)))
            {
                element.Add(new XAttribute(json + "Array", "true"));
            }
            string text = JsonConvert.SerializeXNode(document.Root, Formatting.None, true);

            if (document.Root.Name.LocalName == nameof(XMLBlastPlanMultiple))
            {
                XMLPU unit = JsonConvert.DeserializeObject<XMLBlastPlanMultiple>(text).PUs.First();
                PU pu = toPU(unit.Path, unit.DisplayedName, unit.FullName, unit.GroupId, unit.Programmed, unit.Unprogrammed, unit.Added);
                pu.serial = unit.Serial;
                return pu;
            }

            XMLBlastPlanSingle single = JsonConvert.DeserializeObject<XMLBlastPlanSingle>(text);
            return toPU(single.Path, single.DisplayedName, single.FullName, single.GroupId, single.Programmed, single.Unprogrammed, single.Added);
        }

        /// <summary>
        /// The XML of the given units: a single-unit plan for one unit, a multiple plan otherwise.
        /// </summary>
        public string writeBlastPlan(List<PU> plans)
        {
            object plan;
            string root;
            if (plans.Count == 1)
            {
                PU pu = plans[0];
                plan = new XMLBlastPlanSingle
                {
                    Path = pu.path,
                    DisplayedName = pu.displayName,
                    FullName = pu.fullName,
                    GroupId = pu.groupId,
                    Programmed = toXML(pu.detonators.Where(x => x.programmed)),
                    Unprogrammed = toXML(pu.detonators.Where(x => !x.programmed)),
                    Added = toXML(pu.added)
                };
                root = nameof(XMLBlastPlanSingle);
            }
            else
            {
                plan = new XMLBlastPlanMultiple
                {
                    PUs = plans.Select(pu => new XMLPU
                    {
                        Serial = pu.serial,
                        Path = pu.path,
                        DisplayedName = pu.displayName,
                        FullName = pu.fullName,
                        GroupId = pu.groupId,
                        Programmed = toXML(pu.detonators.Where(x => x.programmed)),
                        Unprogrammed = toXML(pu.detonators.Where(x => !x.programmed)),
                        Added = toXML(pu.added)
                    }).ToList()
                };
                root = nameof(XMLBlastPlanMultiple);
            }

            return JsonConvert.DeserializeXNode(JsonConvert.SerializeObject(plan), root).ToString();
        }

        private static List<XMLDetonator> toXML(IEnumerable<Detonator> detonators)
        {
            return detonators.Select(x => new XMLDetonator
            {
                Rank = x.rank,
                Delay = x.skiped ? Skip : x.delay.ToString(),
                DetId = x.detId
            }).ToList();
        }

        private static List<Detonator> toDetonators(List<XMLDetonator> detonators, bool? programmed)
        {
            return (detonators ?? new List<XMLDetonator>()).Select(x => new Detonator
            {
                rank = x.Rank,
                skiped = x.Delay == Skip,
                delay = x.Delay == Skip || x.Delay == null ? 0 : int.Parse(x.Delay),
                detId = x.DetId,
                programmed = programmed ?? x.DetId != null
            }).ToList();
        }

        private static PU toPU(string path, string displayName, string fullName, string groupId, List<XMLDetonator> programmed, List<XMLDetonator> unprogrammed, List<XMLDetonator> added)
        {
            return new PU
            {
                path = path,
                displayName = displayName,
                fullName = fullName,
                groupId = groupId,
                detonators = toDetonators(programmed, true).Concat(toDetonators(unprogrammed, false)).OrderBy(x => x.rank).ToList(),
                added = toDetonators(added, null)
            };
        }
    }
}
