/*
 * Holds a skill's name, code and description as three strings. They are read from JSON, written
 * back with null values left out, or copied from another instance. Unlike the other VO types here,
 * it has no primary-key methods and no coded value sets.
 */
using System.Runtime.CompilerServices;

namespace ServerUtils.VO
{
    public class SkillVO : BaseVO
    {
        protected const string JSON_SKILLNAME = "SkillName";
        protected const string JSON_SKILLCODE = "SkillCode";
        protected const string JSON_SKILLDESC = "SkillDesc";
        
        private const string COMMENT_SKILLNAME = "技能名稱";
        private const string COMMENT_SKILLCODE = "技能代碼";
        private const string COMMENT_SKILLDESC = "技能描述";

        private string skillName;
        private string skillCode;
        private string skillDesc;

        public SkillVO()
        {
        }

        public SkillVO(SkillVO vo)
        {
            this.Copy(vo);
        }

        public SkillVO(string jsonText)
            : this(new JsonObject(jsonText))
        {
        }

        public SkillVO(JsonObject json)
        {
            this.FromJSON(json);
        }

        /// <summary>
        /// Assigns all three fields, so a missing key replaces any earlier value with whatever
        /// OptString returns for an absent key.
        /// </summary>
        protected void FromJSON(JsonObject json)
        {
            this.skillName = json.OptString(JSON_SKILLNAME);
            this.skillCode = json.OptString(JSON_SKILLCODE);
            this.skillDesc = json.OptString(JSON_SKILLDESC);
        }

        /// <summary>
        /// Only null fields are skipped. An empty name, code or description is still written as a
        /// key.
        /// </summary>
        public JsonObject ToJSON()
        {
            JsonObject json = new JsonObject();
            
            if (this.skillName != null)
            {
                json.Add(JSON_SKILLNAME, this.skillName);
            }
            if (this.skillCode != null)
            {
                json.Add(JSON_SKILLCODE, this.skillCode);
            }
            if (this.skillDesc != null)
            {
                json.Add(JSON_SKILLDESC, this.skillDesc);
            }

            return json;
        }

        /// <summary>
        /// Copies the three string references from vo. A null vo throws NullReferenceException.
        /// </summary>
        public void Copy(SkillVO vo)
        {
            this.skillName = vo.SkillName;
            this.skillCode = vo.SkillCode;
            this.skillDesc = vo.SkillDesc;
        }

        /// <summary>
        /// 技能名稱
        ///             </summary>
        public string SkillName
        {
            get { return this.skillName; }
            set { this.skillName = value; }
        }
        /// <summary>
        /// 技能代碼
        ///             </summary>
        public string SkillCode
        {
            get { return this.skillCode; }
            set { this.skillCode = value; }
        }
        /// <summary>
        /// 技能描述
        ///             </summary>
        public string SkillDesc
        {
            get { return this.skillDesc; }
            set { this.skillDesc = value; }
        }
    }
}
