/*
 * Holds the generator's file options in a form that is saved as XML, and moves them to and from
 * the live Settings. Store takes the Head of each path and name history and copies the scalar
 * options. It writes paths through PathUtil.Relative against the folder of the given file path.
 * Restore passes them through PathUtil.Resolve against that folder, pushes the results back onto
 * the histories up to Default.MaxHistory, and copies the scalars back. Both calls should therefore
 * get the same file path for the stored paths to resolve to their first targets.
 */
using System;
using BELLERO;

namespace HTMLGenerator
{
    public class FileSetting
    {
        // - Don't change the names of the properties below,
        //   unless you change the serialized XML store file, 
        //   or add an XML attribute to the property.
        public string TemplatePath;
        public string IndexTemplatePath;
        public string DataPath;
        public string SavePath;
        public int FnameCol;
        public string FnamePostfix;
        public string IndexFname;

        /// <summary>
        /// These fields start at the Default values, so a deserialized file without these entries
        /// keeps the defaults.
        /// </summary>
        public int TemplateCodePage = Default.TemplateCodePage;
        public int IndexTemplateCodePage = Default.IndexTemplateCodePage;
        public int DataCodePage = Default.DataCodePage;
        public bool UseTemplate = Default.UseTemplate;
        public bool UseIndex;
        public bool UseFirstRowAsIndex;

        public void Store(Settings s, String path)
        {
            string folder = PathUtil.FolderPath(path);
            // Store adds a trailing slash to the folder before making paths relative, but Restore
            // resolves against the folder without it.
            PathUtil.AddLastSlash(ref folder);
            TemplatePath = PathUtil.Relative(s.TemplateHistory.Head, folder);
            IndexTemplatePath = PathUtil.Relative(s.IndexTemplateHistory.Head, folder);
            DataPath = PathUtil.Relative(s.DataHistory.Head, folder);
            SavePath = PathUtil.Relative(s.SaveHistory.Head, folder);
            FnameCol = s.FnameCol;
            // Only the Head of each history is stored, so the other entries are not saved.
            FnamePostfix = s.FnamePostfixHistory.Head;
            IndexFname = s.IndexFnameHistory.Head;
            TemplateCodePage = s.TemplateCodePage;
            IndexTemplateCodePage = s.IndexTemplateCodePage;
            DataCodePage = s.DataCodePage;
            UseTemplate = s.UseTemplate;
            UseIndex = s.UseIndex;
            UseFirstRowAsIndex = s.UseFirstRowAsIndex;
        }

        public void Restore(Settings s, String path)
        {
            string folder = PathUtil.FolderPath(path);
            s.TemplateHistory.PushNotNull(PathUtil.Resolve(TemplatePath, folder), Default.MaxHistory);
            s.IndexTemplateHistory.PushNotNull(PathUtil.Resolve(IndexTemplatePath, folder), Default.MaxHistory);
            s.DataHistory.PushNotNull(PathUtil.Resolve(DataPath, folder), Default.MaxHistory);
            s.SaveHistory.PushNotNull(PathUtil.Resolve(SavePath, folder), Default.MaxHistory);
            // A null postfix is pushed as an empty string instead, so the postfix history always
            // gets an entry on restore.
            if (FnamePostfix != null)
            {
                s.FnamePostfixHistory.Push(FnamePostfix, Default.MaxHistory);
            }
            else
            {
                // empty string must come first
                s.FnamePostfixHistory.Push("", Default.MaxHistory);
            }
            s.IndexFnameHistory.PushNotNull(IndexFname, Default.MaxHistory);
            // Scalar options overwrite whatever Settings held before, with no null check or merge.
            s.FnameCol = FnameCol;
            s.TemplateCodePage = TemplateCodePage;
            s.IndexTemplateCodePage = IndexTemplateCodePage;
            s.DataCodePage = DataCodePage;
            s.UseTemplate = UseTemplate;
            s.UseIndex = UseIndex;
            s.UseFirstRowAsIndex = UseFirstRowAsIndex;
        }
    }
}
