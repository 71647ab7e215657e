// Stand-in for the jQuery dimensions plug-in, which no registry serves: ToolkitHelper names this file, and the pages call none of its members.
