/*
 * Builds an XML document in memory under a fixed root element named variable, and reads values
 * back from a second, separately loaded document. Writing depends on state: AddNode sets the
 * current first-level element, Addvariable and AddNodeTwo append under it, and AddvariableTwo
 * appends under the latest second-level element, so calls must come in that order. Each variable
 * is stored as an element carrying one attribute of the same name that holds the value. Reads
 * query docRead, which loadXml fills, and saveXml writes docWrite to a file.
 */
using System;
using System.Xml;
namespace XmlOperation
{
    public class XmlRW
    {
        public struct XmlData
        {
            public string nodeName;
            public string variableName;
            public string value;
        }
        /// <summary>
        /// Separate documents, so building output never changes what the read methods see.
        /// </summary>
        XmlDocument docWrite;
        XmlDocument docRead;
        /// <summary>
        /// ele is the root; node and nodeTwo are the current insertion points and stay null until
        /// AddNode and AddNodeTwo run.
        /// </summary>
        XmlElement ele;
        XmlElement node;
        XmlElement nodeTwo;
        
        public XmlRW()
        {

            docRead = new XmlDocument();
            docWrite = new XmlDocument();
            XmlDeclaration dec = docWrite.CreateXmlDeclaration("1.0", "utf-8", null);
            // A fresh document has no root yet, so this is null and InsertBefore appends the
            // declaration as the first child, ahead of the root added below.
            XmlElement root = docWrite.DocumentElement;
            docWrite.InsertBefore(dec, root);
            ele = docWrite.CreateElement("variable");

            docWrite.AppendChild(ele);
        }
        /// <summary>
        /// 创建结点
        /// </summary>
        /// <param name="nodeName">结点名</param>
        public void AddNode(string nodeName)
        {
            // Replaces the current node, so later variables and second-level nodes go under this
            // newest element.
            node = docWrite.CreateElement(nodeName);
            ele.AppendChild(node);

        }
        /// <summary>
        /// 创建变量
        /// </summary>
        /// <param name="variableName">变量名</param>
        /// <param name="value">变量值</param>
        public void Addvariable(string variableName, string value)
        {
            XmlElement elevariable = docWrite.CreateElement(variableName);
            // For example, Addvariable("speed", "10") under node motor yields <motor><speed
            // speed="10" /></motor>.
            elevariable.SetAttribute(variableName, value);
            node.AppendChild(elevariable);
        }
        /// <summary>
        /// 创建下一层结点
        /// </summary>
        /// <param name="nodeName"></param>
        public void AddNodeTwo(string nodeName)
        {
            // Needs AddNode first; with node still null this throws.
            nodeTwo = docWrite.CreateElement(nodeName);
            node.AppendChild(nodeTwo);
        }

        /// <summary>
        /// 创建下一层结点变量
        /// </summary>
        /// <param name="variableName">变量名</param>
        /// <param name="value">变量值</param>
        public void AddvariableTwo(string variableName, string value)
        {
            XmlElement elevariable = docWrite.CreateElement(variableName);
            elevariable.SetAttribute(variableName, value);
            nodeTwo.AppendChild(elevariable);
        }
        /// <summary>
        /// 读出XML文件中结点内的变量值
        /// </summary>
        /// <param name="nodeName"></param>结点名
        /// <param name="variableName"></param>变量名
        /// <returns></returns>变量值
        public string variableValu(string nodeName, string variableName)
        {
            XmlNodeList theNodeList;
            // For example, ("motor", "speed") queries /variable/motor/speed; only the first match
            // is used, and with no match the indexer gives null and the next line throws.
            theNodeList = docRead.SelectNodes("/variable/" + nodeName + "/" + variableName);
            return theNodeList[0].Attributes[variableName].Value;
        }
        /// <summary>
        /// 读出XML文件中下一层结点内的变量值
        /// </summary>
        /// <param name="nodeNameOne"></param>结点名
        /// <param name="nodeNameTwo"></param>下一层结点名
        /// <param name="variableName"></param>变量名
        /// <returns></returns>变量值
        public string variableValuTwo(string nodeNameOne, string nodeNameTwo, string variableName)
        {
            XmlNodeList theNodeList;
            // Same lookup one level deeper, such as /variable/motor/limits/speed.
            theNodeList = docRead.SelectNodes("/variable/" + nodeNameOne + "/" + nodeNameTwo + "/" + variableName);
            return theNodeList[0].Attributes[variableName].Value;
        }
        #region 保存XML
        /// <summary>
        /// 对话框确定操作保存文件
        /// </summary>
        public bool saveXml()
        {
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.Filter = "配置文件（*.xml）|*.xml";
            sfd.RestoreDirectory = true;
            // Cancelling returns false and writes nothing.
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                docWrite.Save(sfd.FileName);
                return true;
            }
            return false;
            
        }
        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="FileName"></param>文件名
        public void saveXml(string FileName)
        {
           

            // Overwrites any existing file at that path.
            docWrite.Save(FileName);
        }

        #endregion


        #region 读取XML
        /// <summary>
        /// 窗口加载读取XML文件
        /// </summary>        
        /// <param name="ProjectName">方案名</param>
        public bool loadXml(out string ProjectName)
        {
            // Returned unchanged when the dialog is cancelled.
            ProjectName = "输出方案名";
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "配置文件（*.xml）|*.xml";
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Keeps the text before the first dot, so plan.v2.xml gives plan.
                ProjectName = openFileDialog.SafeFileName.Split('.')[0];
                docRead.Load(openFileDialog.FileName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="FileName"></param>文件名
        public bool loadXml(string FileName)
        {
            // Replaces whatever docRead held before; a load failure throws rather than returning
            // false.
            docRead.Load(FileName);
            return true;
        }
        #endregion
    }
}
