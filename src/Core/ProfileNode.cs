namespace Core
{
    /// <summary>
    /// A named vehicle profile, possibly under a parent profile.
    /// </summary>
    public class ProfileNode
    {
        private readonly string name;
        private readonly ProfileNode parent;

        public ProfileNode(string name, ProfileNode parent)
        {
            this.name = name;
            this.parent = parent;
        }

        public string GetName()
        {
            return name;
        }

        public ProfileNode GetParent()
        {
            return parent;
        }
    }
}
