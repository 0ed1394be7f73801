/*
 * Defines the XML shape that XmlSerializer reads and writes for a component selection. A
 * ComponentList root in its own namespace holds repeated Component elements. Each names a
 * component by Guid and carries repeated Parameter elements that pair a parameter Guid with a
 * string value. The lists appear as repeated elements with no wrapper element around them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obrotro.VdaUpdateService.DataModel
{
    [XmlRoot(ElementName = "ComponentList", Namespace = "http://schemas.obrotro.com/2022/xd/ComponentList")]
    public class ComponentList
    {
        [XmlElement(ElementName = "Component", IsNullable = false)]
        public List<ComponentSelection> Component { get; set; }
        public ComponentList()
        {
            // Created here, as Parameters is at its declaration, so a new instance never exposes a
            // null list.
            this.Component = new List<ComponentSelection>();
        }
    }

    public class ComponentSelection
    {
        [XmlElement(ElementName = "ComponentId", IsNullable = false)]
        public Guid ComponentId { get; set; }

        [XmlElement(ElementName = "Parameter", IsNullable = false)]
        public List<ComponentParameter> Parameters { get; set; } = new List<ComponentParameter>();
    }
    
    public class ComponentParameter
    {
        [XmlElement(ElementName = "ParameterId", IsNullable = false)]
        public Guid ParameterId { get; set; }

        [XmlElement(ElementName = "ParameterValue", IsNullable = false)]
        public string Value { get; set; }
    }
}
