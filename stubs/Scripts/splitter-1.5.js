// Stand-in for the jQuery splitter plug-in, version 1.5, which no registry serves: ToolkitHelper names this file, and the pages call none of its members.
