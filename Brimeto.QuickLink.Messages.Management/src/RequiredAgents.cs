using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using System.Xml.Linq;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    #region Class RequiredAgent

    /// <summary>
    /// Class that data is populated to, used by class <see cref="RequiredAgents"/>. Can also be used as the data that returns in
    /// a <see cref="LoadLatestAgent"/> message.
    /// 
    /// The Root=true attributes on the properties are so that this class can be used in a LoadLatestAgent message. The
    /// LoadLatestAgent message does not use a wrapper class, instead it uses this class as its payload.
    /// </summary>
    public partial class RequiredAgent
    {
        #region Constructors
        /// <summary>
        /// Properties are left at their defaults (AgentID 0, Version 0) until set directly or
        /// through FromXml.
        /// </summary>
        public RequiredAgent()
        {

        }
        #endregion

        #region Required agent properties

        /// <summary>
        /// Agent id of Required agent
        /// </summary>
        [XmlPayload(Root = true, AttributeName = "ID")]
        public int AgentID { get; set; }

        /// <summary>
        /// Name of the agent.
        /// </summary>
        [XmlPayload(Root = true, AttributeName = "Name")]
        public string Name
        {
            get
            {
                // Derived from AgentID on every read and has no setter, so the Name attribute is
                // written to XML but cannot be restored from it.
                return AgentIdentificationHelper.AgentName(AgentID);
            }
        }

        /// <summary>
        /// Version of the agent
        /// </summary>
        [XmlPayload(Root = true, AttributeName = "Version")]
        public int Version { get; set; }
        
        #endregion

        #region Methods

        #region XML serialization
        /// <summary>
        /// Populate the agent from an XElement.
        /// </summary>
        /// <param name="payloadElement"></param>
        internal void FromXml(XElement payloadElement)
        {
            // Fills only the settable properties from the element's attributes; Name follows from
            // AgentID afterwards.
            XmlHelper.InitializeObjectFromElement(payloadElement, this);
        }

        /// <summary>
        /// Write the agent as a child element of an XmlNode.
        /// </summary>
        /// <param name="payloadNode"></param>
        internal void ToXml(XmlNode payloadNode)
        {
            // A new element named Singular is created for each agent, so repeated calls add
            // sibling elements rather than overwriting one. payloadNode must belong to a document,
            // or OwnerDocument is null.
            XmlNode payloadNode2 = payloadNode.OwnerDocument.CreateElement(Singular);
            payloadNode.AppendChild(payloadNode2);
            XmlHelper.ConvertPayloadToXmlNode(payloadNode2, this);
        }
        #endregion
        #endregion
    } // end RequiredAgent
    #endregion

    #region RequiredAgents
    /// <summary>
    /// This class is a collection of Required Agents. This class will automatically deserialize to a collection of Agents in the
    /// product manifest's xml requirements section:
    /// 
    ///  XML
    /// 
    ///  &lt;Requirements&gt;
    ///
    ///   &lt;RequiredAgents&gt;
    ///
    ///       &lt;RequiredAgent ID="61" Version="0" /&gt;
    ///
    ///       &lt;RequiredAgent ID="62" Version="0" /&gt;
    ///
    ///       &lt;RequiredAgent ID="65" Version="0" /&gt;
    ///
    ///   &lt;/RequiredAgents&gt;
    ///
    /// &lt;/Requirements&gt;
    /// 
    /// This class does not have XMLPayload attributes.
    /// </summary>
    public partial class RequiredAgents : Dictionary<int, RequiredAgent>, IXmlPayloadRequiresSpecialProcessing
    {

        #region Constructors
        public RequiredAgents()
        {

        }
        #endregion

        #region Methods
        /// <summary>
        /// Add a new agent to this collection of requirements.
        /// </summary>
        /// <param name="agentID"></param>
        /// <param name="version"></param>
        public void Add(int agentID, int version)
        {
            // Adding is keyed by agentID, so a second call with the same id throws instead of
            // replacing the version.
            RequiredAgent reqAgent = new RequiredAgent();
            reqAgent.AgentID = agentID;
            reqAgent.Version = version;
            base.Add(agentID, reqAgent);
        }

        #region IXmlPayloadRequiresSpecialProcessing Members

        /// <summary>
        /// Deserialize (deconstruct) the ReqAgent XML elements under the Requirements in the product manifest.
        /// </summary>
        /// <param name="payloadElement"></param>
        public void FromXml(XElement payloadElement)
        {
            // Clearing first makes the collection reflect only the given XML, not a merge with
            // earlier contents.
            Clear();
            // Only direct children named Singular are read; other elements are ignored and an
            // empty list gives an empty collection.
            foreach(XElement ReqAgnt in payloadElement.Elements(Singular).Select(agent => agent))
            {
                RequiredAgent newReqAgnt = new RequiredAgent();
                newReqAgnt.FromXml(ReqAgnt);
                // The dictionary key is the agent id, so two elements with the same ID make Add
                // throw partway through, leaving the earlier agents loaded.
                Add(newReqAgnt.AgentID, newReqAgnt);
            }
        }
	
        /// <summary>
        /// Serialize (Construct) the xml into an XmlNode. This class does not use XMlPayload attributes.
        /// 
        /// </summary>
        /// <param name="payloadNode"></param>
        public void ToXml(XmlNode payloadNode)
        {
            // Writes one child per agent in dictionary enumeration order, which is not guaranteed
            // to be insertion order.
            foreach (RequiredAgent reqAgent in Values)
            {
                reqAgent.ToXml(payloadNode);
            }
        } // end ToXml

        #endregion
        
        #region HasRequiredAgentsFor
        /// <summary>
        /// Are the Required Agents in the collection that are passed in contained in this collection.
        /// </summary>
        /// <param name="neededAgents"></param>
        public bool HasRequiredAgentsFor(RequiredAgents neededAgents)
        {
            // Starts true so an empty neededAgents counts as satisfied.
            bool result = true;
            foreach (RequiredAgent req in neededAgents.Values)
            {
                // Each needed agent must exist here with a version at least as high; for example a
                // needed version 3 fails against an available version 2 but passes against 3 or 4.
                if(ContainsKey(req.AgentID))
                {
                    RequiredAgent currentAgent;
                    if(TryGetValue(req.AgentID, out currentAgent))
                    {
                        // Need to make sure available agent version is equal or greater than required agent.
                        if(currentAgent.Version < req.Version)
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        // should never happen.
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            // The loop does not stop at the first failure; the result is false if any needed agent
            // is missing or older.
            return result;
        }
        #endregion

        #endregion

    } // end RequiredAgents
    #endregion
} // end Brimeto.QuickLink.Messages.Management
