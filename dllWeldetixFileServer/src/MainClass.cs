/*
 * Bundles one blast into a single serializable object: lone references to the ground, general
 * information, plan, user and project, plus lists of boreholes, charge rules and connections. All
 * are plain get/set properties.
 */
using System;
using System.Collections.Generic;

namespace dllWeldetixFileServer
{
    /// <summary>
    /// The whole blast package sent to the file server and read by pdfCreator. Binary serialization
    /// stores the private fields by name.
    /// </summary>
    [Serializable]
    public class MainClass
    {
        /// <summary>
        /// The single-object fields have no initializer, so they stay null until assigned. Readers
        /// must handle a package that lacks any of them.
        /// </summary>
        private File file;
        public File File
        {
            get { return file; }
            set { file = value; }
        }

        private BlastGeneralInformation blastGeneralInformation;
        public BlastGeneralInformation BlastGeneralInformation
        {
            get { return blastGeneralInformation; }
            set { blastGeneralInformation = value; }
        }

        private BlastPlan blastPlan;
        public BlastPlan BlastPlan
        {
            get { return blastPlan; }
            set { blastPlan = value; }
        }

        /// <summary>
        /// The lists start empty, so a package with no boreholes, charge rules or connections
        /// serializes empty lists rather than null, unless a setter was given null.
        /// </summary>
        private List<Boreholes> boreholesList = new List<Boreholes>();
        public List<Boreholes> BoreholesList
        {
            get { return boreholesList; }
            set { boreholesList = value; }
        }

        private User user;
        public User User
        {
            get { return user; }
            set { user = value; }
        }

        private UserProject userProject;
        public UserProject UserProject
        {
            get { return userProject; }
            set { userProject = value; }
        }

        private List<ChargeRule> chargeRuleList = new List<ChargeRule>();
        public List<ChargeRule> ChargeRuleList
        {
            get { return chargeRuleList; }
            set { chargeRuleList = value; }
        }

        private List<Connection> connectionList = new List<Connection>();
        public List<Connection> ConnectionList
        {
            get { return connectionList; }
            set { connectionList = value; }
        }
    }
}
